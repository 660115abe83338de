using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Altar where the player picks a lane and a random roll raises or lowers one stat of that lane's
/// card.
/// </summary>
public class TributeManager : MonoBehaviour
{
    public GameObject[] cardList;
    GameObject target;
    public GameObject[] buttons;
    public GameObject leaveButton;
    public GameObject speechText;
    public GameObject speechText2;
    private bool hasBought;
    /// <summary>
    /// Only a completed tribute advances the stage and room count.
    /// </summary>
    public void returnFromAltar()
    {
        //stage is incremented so the player can go to the next stage
        if(hasBought)
        {
            EnemyManager.roomcount++;
            PlayerManager.stage++;
        }
        
        SceneManager.LoadScene("Menu");
    }
    public void onClick()
    {
        //this method makes the leave button visable and picks one of the other button scripts
        leaveButton.SetActive(true);
        //gets the current button
        int buttonVal = EventSystem.current.currentSelectedGameObject.GetComponent<tributeButton>().lane;
        //gets the lane position
        target = cardList[buttonVal - 1];
        
        //checks if good or bad button
        int val = Random.Range(0, 2);

        switch(val)
        {
            case 0:
                //this gives a negative stat
                badButton(buttonVal, target);

                break;
            case 1:
            case 2:
                //positive button// buff is applied to the target lane card
                goodButton(buttonVal, target);
                break;
        }

        //all buttons are made invisible and interactions are denied
        foreach(GameObject button in buttons)
        {
            button.SetActive(false);
        }
        hasBought = true;
    }

    public void badButton(int lane, GameObject targetObject)
    {
        //the buff
        int stat = Random.Range(0, 3);
        //this just forces the color of the number to be red
        
        string buffType = "";
        switch (stat)
        {
            case 0: //attack debuff
                PlayerManager.playerDeck[lane - 1].atkVal -= 1;
                targetObject.GetComponent<CardData>().atkNum += -1;
                targetObject.GetComponent<CardData>().atkValText.GetComponent<TextMesh>().text =
               targetObject.GetComponent<CardData>().atkNum.ToString();
                targetObject.GetComponent<CardData>().atkValText.GetComponent<TextMesh>().color = Color.red;
                buffType = "ATTACK";
                break;
            case 1: //defence debuff
                // Defence never drops below 1, on the deck or on the card.
                if(PlayerManager.playerDeck[lane - 1].defVal > 1)
                {
                    PlayerManager.playerDeck[lane - 1].defVal -= 1;
                    targetObject.GetComponent<CardData>().defNum += -1;
                }               
                targetObject.GetComponent<CardData>().defValText.GetComponent<TextMesh>().text =
               targetObject.GetComponent<CardData>().defNum.ToString();
                targetObject.GetComponent<CardData>().defValText.GetComponent<TextMesh>().color = Color.red;
                buffType = "DEFENSE";
                break;
            case 2: //init debuff
                PlayerManager.playerDeck[lane - 1].initVal -= 1;
                targetObject.GetComponent<CardData>().initNum += -1;
                targetObject.GetComponent<CardData>().initValText.GetComponent<TextMesh>().text =
               targetObject.GetComponent<CardData>().initNum.ToString();
                targetObject.GetComponent<CardData>().initValText.GetComponent<TextMesh>().color = Color.red;
                buffType = "INITIATIVE";
                break;
        }
        speechText.GetComponent<TextMesh>().text = "Failure... you lose";
        // The second line is placed half a unit right and one unit below the first speech text.
        speechText2.transform.position = speechText.transform.position;
        speechText2.transform.position = new Vector3(speechText.transform.position.x + .5f, speechText.transform.position.y - 1f, speechText.transform.position.z);
        speechText2.GetComponent<TextMesh>().text = buffType;

       
    }
    /// <summary>
    /// A success raises the stat by 2, while a failure lowers it by only 1.
    /// </summary>
    public void goodButton(int lane, GameObject targetObject)
    {
        //this positive buff
        int stat = Random.Range(0, 3);
        string buffType = "";
        switch (stat)
        {
            case 0://positive attack buff
                PlayerManager.playerDeck[lane - 1].atkVal += 2;
                targetObject.GetComponent<CardData>().atkNum += 2;
                targetObject.GetComponent<CardData>().atkValText.GetComponent<TextMesh>().text =
               targetObject.GetComponent<CardData>().atkNum.ToString();
                targetObject.GetComponent<CardData>().atkValText.GetComponent<TextMesh>().color = Color.green;
                buffType = "ATTACK";
                break;
            case 1://positive defence buff
                
                PlayerManager.playerDeck[lane - 1].defVal += 2;
                targetObject.GetComponent<CardData>().defNum += 2;
                targetObject.GetComponent<CardData>().defValText.GetComponent<TextMesh>().text =
                targetObject.GetComponent<CardData>().defNum.ToString();
                targetObject.GetComponent<CardData>().defValText.GetComponent<TextMesh>().color = Color.green;
                buffType = "DEFENSE";
                break;
            case 2://positive initiative buff
                
                PlayerManager.playerDeck[lane - 1].initVal += 2;
                targetObject.GetComponent<CardData>().initNum += 2;
                targetObject.GetComponent<CardData>().initValText.GetComponent<TextMesh>().text =
               targetObject.GetComponent<CardData>().initNum.ToString();
                targetObject.GetComponent<CardData>().initValText.GetComponent<TextMesh>().color = Color.green;
                buffType = "INITIATIVE";
                break;
        }
        speechText.GetComponent<TextMesh>().text = "Success! you gain";
        speechText2.transform.position = speechText.transform.position;
        speechText2.transform.position = new Vector3(speechText.transform.position.x + .5f, speechText.transform.position.y - 1f, speechText.transform.position.z);
        speechText2.GetComponent<TextMesh>().text = buffType;
        speechText2.GetComponent<TextMesh>().color = Color.green;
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
