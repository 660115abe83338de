using UnityEngine.SceneManagement;
using UnityEngine;

public class resetDeck : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
        //Revert back to default card values
        GameObject.FindGameObjectWithTag("Music").GetComponent<MusicClass>().PlayMusic();
        // Restores each deck card's stats from the matching playerchoice entry, undoing stat
        // changes made during the run. Entries are matched by name, and the first match wins.
        foreach (AllyCard card in PlayerManager.playerDeck)
        {
            foreach(AllyCard back in PlayerManager.playerchoice)
            {
                if(card.cardName == back.cardName)
                {
                    card.atkVal = back.atkVal;
                    card.defVal = back.defVal;
                    card.initVal = back.initVal;
                    break;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
