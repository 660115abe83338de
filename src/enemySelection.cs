using System.Collections.Generic;
using UnityEngine;

public class enemySelection : MonoBehaviour
{                  
    public List<AllyCard> enemyList;
    public int enemiesNum;

    public List<AllyCard> curEnemyDeck;
    /// <summary>
    /// The pool is set in the constructor so it exists before Start picks from it.
    /// </summary>
    public enemySelection()
    {

        List<AllyCard> defCards = new List<AllyCard>();
        defCards.Add(new AllyCard("goblin", 3, 1, 1));
        defCards.Add(new AllyCard("Hobgoblin", 2, 4, 2));
        defCards.Add(new AllyCard("Dobgoblin", 3, 3, 5));
        enemyList = defCards;
        enemiesNum = 3;
    }

    // Start is called before the first frame update
    void Start()
    {
        //randomizes the number of enemies starting
        int tot = Random.Range(1, 4);
        if(tot <= 2)
        {
            enemiesNum = 3;
        }
        else
        {
            enemiesNum = 6;
        }
        //resets the enemy deck
        PlayerManager.enemyDeck.Clear();
        for(int i = 0; i < enemiesNum; i++)
        {
            //this is just randomizing what enemies to be selected
            int enemyWave = Random.Range(0, enemyList.Count);
            // Entries are picked with repeats, and the same AllyCard instances are shared rather
            // than copied.
            curEnemyDeck.Add(enemyList[enemyWave]);
        }

        // Only the first three picks enter the enemy deck, even when six were drawn.
        for(int i = 0; i < 3; i++)
        {
            PlayerManager.enemyDeck.Add(curEnemyDeck[i]);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
