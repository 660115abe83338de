/*
 * Holds game state in static fields shared across scenes and scripts: decks, resources, lane buffs
 * and the loot pair passed to the merge scene. The instance fields hold sprite lists that other
 * scripts fetch through a manager object. AllyCard is a plain data class holding a name, three
 * stats and a lane index.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public GameObject[] spriteList;
    public GameObject[] dropList;
    public GameObject tombstone;
    public static GameObject[] activeDeck;
    public static int Gold = 0;
    public static int loot = 10;
    public static int energy = 0;
    public static int stage = 0;
    public static bool lane = false;
    public static bool bones = false;
    public static bool skull = false;
    
    /// <summary>
    /// LootManager.fuseCards overwrites these fields before the merge scene, where GetMergeCards
    /// reads them.
    /// </summary>
    public static AllyCard lootAlly = new AllyCard("skeleton", 3, 1, 1);
    public static AllyCard lootEnemy = new AllyCard("atk Increase", 3, 1, 1);
    /// <summary>
    /// SelectManager.OnSelect indexes this list with a shop button's lane and copies the chosen
    /// entry into playerDeck.
    /// </summary>
    public static List<AllyCard> playerchoice = new List<AllyCard>()
    {
        new AllyCard("skeleton", 1,1,1),
        new AllyCard("skelesword", 2,1,2),
        new AllyCard("skeleshield", 1,2,2),
        new AllyCard("skelestaff", 2,1,2),
        new AllyCard("skeledog", 3,1,1),
        new AllyCard("skelebird", 1,1,3),
        new AllyCard("skelebear", 1,3,1),
        new AllyCard("skull", 3,2,3),
    };
    /// <summary>
    /// Indices 0–2 hold the cards in lanes 1–3, so code holding a CardData.lanePos subtracts 1.
    /// </summary>
    public static List<AllyCard> playerDeck = new List<AllyCard>()
    {
        new AllyCard("skeleton", 1,1,1),
        new AllyCard("skeleton", 1,1,1),
        new AllyCard("skeleton", 1,1,1)
    };

    public static List<AllyCard> enemyDeck = new List<AllyCard>()
    {
        new AllyCard("goblin", 3,1,1),
    new AllyCard("goblin", 2,4,2),
    new AllyCard("goblin", 3,3,5),
    new AllyCard("goblin", 3,1,1),
    new AllyCard("goblin", 2,4,2),
    new AllyCard("goblin", 3,3,5),
    };

    /// <summary>
    /// One value per lane, saved and restored by NewLoadButtons.
    /// </summary>
    public static int[] lanebuffs = { 1, 1, 1 };


    
    void Start()
    {

    }
    void Update()
    {

    }
}


public class AllyCard
{
    public List<string> abilities;

    public string cardName = "goblin";
    public int atkVal = 3;
    public int defVal = 4;
    public int initVal = 5;
    /// <summary>
    /// The constructor does not set this, so it starts at 0 until code such as fuseCards assigns
    /// it.
    /// </summary>
    public int lanePos;

    public AllyCard(string nameInput, int atVal, int deVal, int inVal)
    {
        cardName = nameInput;
        atkVal = atVal;
        defVal = deVal;
        initVal = inVal;
    }
    void Start()
    {

    }
    void Update()
    {

    }
}
