/*
 * Holds the fixed level-one enemy lineups and picks one for the next room, storing it in
 * PlayerManager.enemyDeck. The static roomcount, raised by GetMergeCards after each merge, moves
 * the random pick toward later rows of the table.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    /// <summary>
    /// Nine three-card lineups, each card given as name, atk, def and init.
    /// </summary>
    public static List<List<AllyCard>> EnemyDeckslvl1 = new List<List<AllyCard>>()
    {
        new List<AllyCard>{new AllyCard("goblin", 1,1,1), new AllyCard("goblin", 1,1,1), new AllyCard("goblin", 1,1,1) },//1
        new List<AllyCard>{new AllyCard("goblin", 1,1,1), new AllyCard("Hobgoblin", 2,2,2), new AllyCard("goblin", 1,1,1)},//2
        new List<AllyCard>{new AllyCard("Hobgoblin", 2,2,2), new AllyCard("Hobgoblin", 2,2,2), new AllyCard("goblin", 1,1,1)},//3
        new List<AllyCard>{new AllyCard("Hobgoblin", 2,2,2), new AllyCard("goblin", 1,1,1), new AllyCard("Shaman", 3,3,4)},//4
        new List<AllyCard>{new AllyCard("Hobgoblin", 2,2,2), new AllyCard("Hobgoblin", 2,2,2), new AllyCard("Shaman", 3,3,4)},//5
        new List<AllyCard>{new AllyCard("Troll", 3,5,2), new AllyCard("Hobgoblin", 2,2,2), new AllyCard("Shaman", 3,3,4)},//6
        new List<AllyCard>{new AllyCard("Hound", 6,3,4), new AllyCard("Hobgoblin", 2,2,2), new AllyCard("Shaman", 3,3,4)},//7
        new List<AllyCard>{new AllyCard("Hound", 6,3,4), new AllyCard("Hobgoblin", 2,2,2), new AllyCard("Troll", 3,5,2)},//8
        new List<AllyCard>{new AllyCard("Hound", 6,3,4), new AllyCard("Troll", 3,5,2), new AllyCard("Troll", 3,5,2)},
    };
    public static int roomcount = 0;
    public static AllyCard Boss;
    public System.Random rnd = new System.Random();

    void Start()
    {

    }

   
    void Update()
    {
        
    }


    public static void enemyDecklvl1()
    {
        int deckIndex;
        // Random.Range with ints excludes its max, so roomcount 0 picks index 0–2 and roomcount 5
        // picks 5–7. From 6 on, the window ends at roomcount itself, so roomcount 6 picks 3–5.
        if(roomcount < 6)
        {
            deckIndex = Random.Range(roomcount, roomcount + 3);
        } else { deckIndex = Random.Range(roomcount - 3, roomcount); }
        // Assigns the table's list itself, not a copy, so edits to PlayerManager.enemyDeck or its
        // cards also change this row.
        PlayerManager.enemyDeck = EnemyDeckslvl1[deckIndex];

    }
}
