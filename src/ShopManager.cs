using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;


/// <summary>
/// Offers three stat upgrades bought with bones (PlayerManager.Gold), each applied to the selected
/// collected card.
/// </summary>
public class ShopManager : MonoBehaviour
{
    //this is the list that will decide what will appear in the shop
    List<int> shoplist = new List<int>();
    //this is the array for all three 3 buttons
    public GameObject[] buttons;
    //this array is for displaying the 'buffable' cards
    public GameObject[] cardList;
    GameObject targetObject;
    public GameObject speechBubble;
    private bool hasBought;
    // Start is called before the first frame update
    void Start()
    {
        //this while loop forces the shop list to be equal to 3, and no duplicates appear

        while(shoplist.Count != 3)
        {
            // Random.Range with ints excludes the upper bound, so only 0, 1 and 2 are drawn and
            // the loop always ends with all three in random order.
            int shopChecker = Random.Range(0, 3);
            if (!shoplist.Contains(shopChecker))
            {
                shoplist.Add(shopChecker);
            }
        }

        for(int i = 0; i < shoplist.Count; i++)
        {
            string buttonNameChange = "";
            // The prices here must match the case labels in incStat and shopClick, since purchases
            // are matched by the button name string.
            int shopPrice = 10;
            //each item has their own price and their own name
            switch(shoplist[i])
            {
                case 0:
                    buttonNameChange = "ATK Increase";
                    shopPrice = 10;
                    break;
                case 1:
                    buttonNameChange = "DEF Increase";
                    shopPrice = 15;
                    break;
                case 2:
                    buttonNameChange = "INIT Increase";
                    shopPrice = 5;
                    break;
            }

            // Name is written to the GameObject's name, and shopClick reads it back to pick the
            // stat.
            buttons[i].GetComponent<shopButton>().name = buttonNameChange;
            //we set the price here
            buttons[i].GetComponent<shopButton>().price = shopPrice;
            buttons[i].GetComponentInChildren<Text>().text = buttonNameChange;
            // Buttons need both a UI Text child for the label and a TextMesh child for the price,
            // or this throws.
            buttons[i].GetComponentInChildren<TextMesh>().text = shopPrice.ToString();

        }
    }
    //stat incrase method. This method increases the stat on the card you have selected (it only works for the cards you collected)

    private void incStat(string operation)
    {
        // The deck entry is chosen by the card's lanePos, which is 1-based; lanePos 1 maps to
        // playerDeck[0].
        AllyCard currentAlly = PlayerManager.playerDeck[targetObject.GetComponent<CardData>().lanePos - 1];
        // Both the deck card and the displayed CardData are raised, so the change persists past
        // this scene and shows at once.
        switch (operation)
        {
            case "ATK Increase":
                currentAlly.atkVal++;
                targetObject.GetComponent<CardData>().atkNum++;
                targetObject.GetComponent<CardData>().atkValText.GetComponent<TextMesh>().text = targetObject.GetComponent<CardData>().atkNum.ToString();
                break;
            case "DEF Increase":
                currentAlly.defVal++;
                targetObject.GetComponent<CardData>().defNum++;
                targetObject.GetComponent<CardData>().defValText.GetComponent<TextMesh>().text = targetObject.GetComponent<CardData>().defNum.ToString();
                break;
            case "INIT Increase":
                currentAlly.initVal++;
                targetObject.GetComponent<CardData>().initNum++;
                targetObject.GetComponent<CardData>().initValText.GetComponent<TextMesh>().text = targetObject.GetComponent<CardData>().initNum.ToString();
                break;
            default:
                Debug.Log("HOLDUP");
                break;
        }
    }
    //this method handles what item is clicked and what action to take

    [System.Obsolete]
    public void shopClick()
    {
        string buttonName = EventSystem.current.currentSelectedGameObject.GetComponent<shopButton>().name;
        int buttonPrice = EventSystem.current.currentSelectedGameObject.GetComponent<shopButton>().price;
        // shopCheck takes the payment before the button is hidden, so a failed check leaves the
        // button usable.
        if (shopCheck(buttonPrice))
        {
            EventSystem.current.currentSelectedGameObject.active = false;
            switch (buttonName)
            {
                case "ATK Increase":
                    incStat(buttonName);
                    break;
                case "DEF Increase":
                    incStat(buttonName);
                    break;
                case "INIT Increase":
                    incStat(buttonName);
                    break;
                default:
                    break;
            }
        }
    }
    //this method just makes sure that we cant bypass the buy requirement.
    private bool shopCheck(int price)
    {
        //this checks if the player has enough money
        if (price <= PlayerManager.Gold)
        {
            //then it subtracts our selected item price from our money price
            //this method also checks if a card is selected
            if (cardCheck())
            {

                // Any successful purchase marks the visit, which advances the stage on leaving.
                hasBought = true;
                PlayerManager.Gold -= price;
                GetComponent<statChangers>().val.GetComponent<TextMesh>().text = PlayerManager.Gold.ToString();
                speechBubble.GetComponent<TextMesh>().text = "Thank You";
                return true;
            }
            else
            {
                // When no card is selected, no bones are spent and cardCheck has already set the
                // prompt text.
                return false;
            }

            
        }
       
        speechBubble.GetComponent<TextMesh>().text = "More BONES Needed";
        return false;
        }

    private bool cardCheck()
    {
        // The first selected card in cardList wins if more than one is marked selected.
        foreach(GameObject card in cardList)
        {
            if(card.GetComponent<DragObjectAlly>().selected)
            {
                targetObject = card;
                return true;
            }
        }
        speechBubble.GetComponent<TextMesh>().text = "Select a Card";
        return false;

    }
    //this method returns us to the main menu to select a new stage
    public void returnFromShop()
    {
        // Leaving without buying returns to the menu without advancing stage or room count.
        if(hasBought)
        {

            PlayerManager.stage++;
            EnemyManager.roomcount++;
        }

        SceneManager.LoadScene("Menu");
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
