/*
 * Swaps the selected player card for a template from PlayerManager.playerchoice when a shop button
 * is pressed. It also disables skullbutton at start unless PlayerManager.skull is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectManager : MonoBehaviour
{
    public GameObject[] playerCards;
    public GameObject[] selectCards;
    private GameObject curTargetObject;
    private AllyCard curTarget;
    public Button skullbutton;

    public void OnSelect()
    {
        // The pressed button's shopButton.lane is used as an index into playerchoice, not as a
        // lane.
        int num = EventSystem.current.currentSelectedGameObject.GetComponent<shopButton>().lane;
        AllyCard changeIntoCard = PlayerManager.playerchoice[num];
        if (checkTarget())
        {
            // A new AllyCard is built so later stat changes to the deck card do not alter the
            // playerchoice template. lanePos minus 1 gives the deck index.
            PlayerManager.playerDeck[curTargetObject.GetComponent<CardData>().lanePos - 1] = new AllyCard(changeIntoCard.cardName, changeIntoCard.atkVal, changeIntoCard.defVal, changeIntoCard.initVal);
            curTargetObject.GetComponent<CardData>().updateSprite();
        }
    }

    /// <summary>
    /// Returns true and stores the target for the first selected card in playerCards, or false when
    /// none is selected.
    /// </summary>
    bool checkTarget()
    {
        foreach (GameObject card in playerCards)
        {
            if (card.GetComponent<DragObjectAlly>().selected)
            {
                curTargetObject = card;
                curTarget = PlayerManager.playerDeck[curTargetObject.GetComponent<CardData>().lanePos - 1];
                return true;
            }
        }
        return false;
    }

    void Start()
    {
        if(PlayerManager.skull == false) { skullbutton.interactable = false; }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
