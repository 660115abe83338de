using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Sells one-off lasting buffs paid with energy; a buff already owned hides its button.
/// </summary>
public class buffmanager : MonoBehaviour
{
    //this is the array for all three 3 buttons
    public GameObject[] buttons;
    //this is the list that will decide what will appear in the shop
    List<int> shoplist = new List<int>();
   
    // Start is called before the first frame update
    void Start()
    {
        // Unlike the bone shop, the order is fixed, so each button always shows the same buff.
        shoplist.Add(0);
        shoplist.Add(1);
        shoplist.Add(2);
        for (int i = 0; i < shoplist.Count; i++)
        {
            string buttonNameChange = "";
            int shopPrice = 10;
            bool dupeChecker = false;
            //each item has their own price and their own name
            switch (shoplist[i])
            {
                case 0:
                    buttonNameChange = "Lane Buff";
                    shopPrice = 20;
                    // The PlayerManager flag records ownership; when true the button is hidden so
                    // it cannot be bought twice.
                    dupeChecker = PlayerManager.lane;
                    break;
                case 1:
                    buttonNameChange = "Bones buff";
                    shopPrice = 30;
                    dupeChecker = PlayerManager.bones;
                    break;
                case 2:
                    buttonNameChange = "Flame Skull";
                    shopPrice = 40;
                    dupeChecker = PlayerManager.skull;
                    break;
            }

            // The name set here is what shopClick switches on, so it must match its case labels
            // exactly.
            buttons[i].GetComponent<buffbutton>().name = buttonNameChange;
            //we set the price here
            buttons[i].GetComponent<buffbutton>().price = shopPrice;
            buttons[i].GetComponentInChildren<Text>().text = buttonNameChange;
            buttons[i].GetComponentInChildren<TextMesh>().text = shopPrice.ToString();
            if(dupeChecker)
            {
                buttons[i].SetActive(false);
            }
           
        }
    }
    //this method handles what item is clicked and what action to take

    [System.Obsolete]
    public void shopClick()
    {
        string buttonName = EventSystem.current.currentSelectedGameObject.GetComponent<buffbutton>().name;
        int buttonPrice = EventSystem.current.currentSelectedGameObject.GetComponent<buffbutton>().price;
        // The button is hidden only after energy has been paid.
        if (shopCheck(buttonPrice))
        {
            EventSystem.current.currentSelectedGameObject.active = false;
            switch (buttonName)
            {
                case "Lane Buff":
                    PlayerManager.lane = true;
                    // Each of the three lane buff slots is set to 2, replacing any earlier value.
                    PlayerManager.lanebuffs[0] = 2;
                    PlayerManager.lanebuffs[1] = 2;
                    PlayerManager.lanebuffs[2] = 2;
                    break;
                case "Bones buff":
                    PlayerManager.bones = true;
                    // Sets loot to 20 rather than adding to it.
                    PlayerManager.loot = 20;
                    break;
                case "Flame Skull":
                    PlayerManager.skull = true;
                    break;
                default:
                    break;
            }
        }
    }
        //this method checks if a player has enough energy to buy a buff item
    public bool shopCheck(int price)
    {
        //this checks if the player has enough money
        if (price <= PlayerManager.energy)
        {
            //then it subtracts our selected item price from our money price
            PlayerManager.energy -= price;
                // Needs statChangers on the same object with enableEnergy on, since val2 is set
                // only then.
                GetComponent<statChangers>().val2.GetComponent<TextMesh>().text = PlayerManager.energy.ToString();
            
            return true;
        }

        
        return false;
    }
    //this method returns us to the main menu to select a new stage
    public void returnFromShop()
    {
        // Leaving the buff shop does not advance stage or room count.
        SceneManager.LoadScene("Menu");
    }


    // Update is called once per frame
    void Update()
    {

    }
}
