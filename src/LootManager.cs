/*
 * Holds the ally and drop cards of the loot screen and, through fuseCards, hands the selected pair
 * to the merge scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LootManager : MonoBehaviour
{
    public float currentspeed = 3f;

    public GameObject[] allyCard;
    public GameObject[] enemyCards;

    /// <summary>
    /// Takes the first selected ally and the first selected drop. Nothing happens unless both
    /// exist, so with no selection the button does nothing.
    /// </summary>
    public void fuseCards()
    {
        GameObject curAlly = null;
        GameObject curLoot = null;
        foreach (GameObject card in allyCard)
        {
            if (card.GetComponent<DragObjectAlly>().selected)
            {
                curAlly = card;
                break;
            }
        }
        foreach (GameObject drop in enemyCards)
        {
            if(drop.GetComponent<Drag_Object_Enemy>().selected)
            {
                curLoot = drop;
                break;
            }
        }
        if (curAlly != null && curLoot != null)
        {
            // CardData.lanePos is 1-based and playerDeck is 0-based, so a card in lane 3 reads
            // playerDeck[2]. The 0-based value is stored in lootAlly.lanePos, which GetMergeCards
            // uses as a direct index.
            var currentAlly = PlayerManager.playerDeck[curAlly.GetComponent<CardData>().lanePos - 1];
            // Fields of the existing static lootAlly are overwritten rather than replacing the
            // object.
            PlayerManager.lootAlly.cardName = currentAlly.cardName;
            PlayerManager.lootAlly.atkVal = currentAlly.atkVal;
            PlayerManager.lootAlly.defVal = currentAlly.defVal;
            PlayerManager.lootAlly.initVal = currentAlly.initVal;
            PlayerManager.lootAlly.lanePos = curAlly.GetComponent<CardData>().lanePos - 1;
            // Only the drop's name is passed, because the merge scene picks the stat to raise from
            // the name alone.
            PlayerManager.lootEnemy.cardName = curLoot.GetComponent<GetDropData>().cardName;
            SceneManager.LoadScene("Merge");
        }
        
        

    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
