using System.Collections.Generic;
using UnityEngine;
//this class exists just to print the current decks to the inspector view
//this makes it infinity easier to see what is currently on the deck

public class importStatic : MonoBehaviour
{
    //just lists
    public List<AllyCard> playerDeck;
    /// <summary>
    /// These fields hold the same list references as PlayerManager, so the inspector shows later
    /// changes too.
    /// </summary>
    public List<AllyCard> enemyDeck;
    public List<AllyCard> playChoice;
    public int curStage;
    public int atkLaneBuf = 1;
    public int defLaneBuf = 1;
    public int initLaneBuf = 1;


    // Start is called before the first frame update
    void Start()
    {
        enemyDeck = PlayerManager.enemyDeck;
        playerDeck= PlayerManager.playerDeck;
        curStage = PlayerManager.stage;
        playChoice = PlayerManager.playerchoice;
    }

    // Update is called once per frame
    void Update()
    {
        // Lane buffs are copied each frame because they are plain ints, not shared references.
        atkLaneBuf = PlayerManager.lanebuffs[0];
        defLaneBuf = PlayerManager.lanebuffs[1];
        initLaneBuf = PlayerManager.lanebuffs[2];

    }
}
