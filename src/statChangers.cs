using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; 
using UnityEngine.EventSystems;
//this class is for anything regarding 1 should be self explanitory, here we handle scene transitions, money transferals, and any flat stat increases

public class statChangers : MonoBehaviour
{
    public bool enableGold;
    public bool enableEnergy;
    public GameObject bones;
    public GameObject necro;
    public GameObject valtext;
    public GameObject necroText;
    [HideInInspector]
    public GameObject val;
    public GameObject val2;
    public float posx = 7f;
    public float posy = 4f;
    //this method is a simple skeletal value buff
    public void incAtk() 
    {
        // Needs at least three cards in the player deck, or this throws.
        PlayerManager.playerDeck[0].atkVal += 10;
        PlayerManager.playerDeck[1].atkVal += 10;
        PlayerManager.playerDeck[2].atkVal += 10;
    }
    //this is a method that handles the battle scene transition. 
    //if determines if the player can face a boss or simply the sum of 9/10 events.
    public void changeScene()
    {
        Debug.Log(EnemyManager.roomcount);
        // Stage 10 leads to the boss; every other stage loads a fresh enemy deck and a normal
        // battle.
        if (PlayerManager.stage == 10)
        {
            SceneManager.LoadScene("boss");
        }
        else
        {
            EnemyManager.enemyDecklvl1();
            SceneManager.LoadScene("Battle");
        }
        
    }
    //this method is the traveling method after battle or shpping
    public void changeMenu()
    {
        // Advances stage and room count on every call, with no check that anything was done.
        PlayerManager.stage++;
        EnemyManager.roomcount++;

        SceneManager.LoadScene("Menu");
    }
    //simple altar change
    public void changeAltar()
    {
        SceneManager.LoadScene("Tribute");
    }
    //simple shop change
    public void changeShop()
    {
        SceneManager.LoadScene("Shop");
    }
    //this is identical to change menu
    public void shopLeave()
    {
        PlayerManager.stage++;
        EnemyManager.roomcount++;

        SceneManager.LoadScene("Menu");
    }
    //simple back button to main menu
    public void leaveDeck()
    {
        SceneManager.LoadScene("MainMenu");
    }
    //simple go to about menu
    public void goToAbout()
    {
        SceneManager.LoadScene("About");
    }
    //simple go to deck select
    public void goToDeck()
    {
        SceneManager.LoadScene("Deck Select");
    }
    //scene change to menu
    public void goToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
    //scene change back to main menu
    public void goToMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
    public void goToBuffs()
    {
        SceneManager.LoadScene("buffs");
    }
    //this method is the simple disable on click button logic
    [System.Obsolete]
    public void disableOnClick()
    {
        // Hides the clicked button so it cannot be pressed again.
        EventSystem.current.currentSelectedGameObject.active = false;
    }
    //this method simply quits the game
    public void quitGame()
    {
        Application.Quit();
    }

    // Start is called before the first frame update
    void Start()
    {
        //this allows both boolians to be true and display the gold and energy values if needed
        if (enableGold)
        {
            // The icon and its value are placed at posx, posy, with the energy pair 1.5 units
            // lower.
            Instantiate(bones, new Vector3(posx, posy, -6f), Quaternion.identity);
            // val and val2 are set only here, so the shops that update them need the matching flag
            // on.
            val = Instantiate(valtext, new Vector3(posx + 1.3f, posy, -6f), Quaternion.identity);
            val.GetComponent<TextMesh>().text = PlayerManager.Gold.ToString();
            val.GetComponent<TextMesh>().characterSize = 3f;
        }
        if (enableEnergy)
        {
            Instantiate(necro, new Vector3(posx, posy - 1.5f, -6f), Quaternion.identity);
            val2 = Instantiate(necroText, new Vector3(posx + 1.3f, posy - 1.5f, -6f), Quaternion.identity);
            val2.GetComponent<TextMesh>().text = PlayerManager.energy.ToString();
            val2.GetComponent<TextMesh>().characterSize = 3f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
