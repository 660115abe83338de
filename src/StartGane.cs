using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Seeds fixed player and enemy decks and opens a scene.
/// </summary>
public class StartGane : MonoBehaviour
{
    public void addCardgoTooLoot()
    {
        //this is just an example of adding cards for loot. the real cards will be from the deck chosen
        PlayerManager.playerDeck.Add( new AllyCard("skeleton", 3, 1, 5));
        PlayerManager.playerDeck.Add( new AllyCard("skeleton", 4, 2, 6));
        PlayerManager.playerDeck.Add( new AllyCard("skeleton", 5, 3, 7));

        // Enemy names differ between the looting and battle setups.
        PlayerManager.enemyDeck.Add(new AllyCard("goblin1", 1, 1, 5));
        PlayerManager.enemyDeck.Add(new AllyCard("goblin2", 2, 2, 6));
        PlayerManager.enemyDeck.Add(new AllyCard("goblin3", 3, 3, 7));


        // The decks live in static PlayerManager lists, so they survive this scene load.
        SceneManager.LoadScene("looting");
    }
    public void addCardgoTooBattle()
    {
        //this is just an example of adding cards for battle. the real cards will be from the deck chosen
        PlayerManager.playerDeck.Add( new AllyCard("skeleton", 3, 1, 5));
        PlayerManager.playerDeck.Add( new AllyCard("skeleton", 4, 2, 6));
        PlayerManager.playerDeck.Add( new AllyCard("skeleton", 5, 3, 7));

        PlayerManager.enemyDeck.Add(new AllyCard("goblin", 1, 1, 5));
        PlayerManager.enemyDeck.Add(new AllyCard("goblin1", 2, 2, 6));
        PlayerManager.enemyDeck.Add(new AllyCard("goblin2", 3, 3, 7));

        SceneManager.LoadScene("Battle");
    }



    // Start is called before the first frame update
    void Start()
    {
        



    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
