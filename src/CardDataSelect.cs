/*
 * Shows one choice card. Shortly after Start, it reads the name and stats from importStatic's
 * playChoice, picks a sprite by name, and creates the sprite and stat texts as children of the
 * card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardDataSelect : MonoBehaviour
{
    public int atkNum = 3;
    public int defNum = 3;
    public int initNum = 3;
    public bool isAlly=true;
    public string cardName;
    public int id;
    public bool inBattle;
    public bool isDead;
    public int lanePos;
    public GameObject ValTextPrefab;
    public GameObject manager;

    [HideInInspector]
    public GameObject atkValText;
    [HideInInspector]
    public GameObject defValText;
    [HideInInspector]
    public GameObject initValText;
    [HideInInspector]
    public GameObject cardValText;
    [HideInInspector]
    public GameObject spriteImage;
    public GameObject playerDeckManager;
    // Start is called before the first frame update
    void Start()
    {
        // Setup runs in a coroutine, so the card is filled in about 0.1 s after Start instead of
        // at Start.
        StartCoroutine(sceneLoader());
    }

    IEnumerator sceneLoader() {
        yield return new WaitForSeconds(.1F);
        // Unlike CardData, lanePos indexes playChoice directly, so the first choice has lanePos 0.
        cardName = playerDeckManager.GetComponent<importStatic>().playChoice[lanePos].cardName;
        atkNum = playerDeckManager.GetComponent<importStatic>().playChoice[lanePos].atkVal;
        defNum = playerDeckManager.GetComponent<importStatic>().playChoice[lanePos].defVal;
        initNum = playerDeckManager.GetComponent<importStatic>().playChoice[lanePos].initVal;
        int getSpriteIndex = 0;
        int firstAllySprite = 1;
        // Only goblin and the eight skeleton kinds are mapped, to 0 and 1 to 8 as in CardData; any
        // other name, such as Hobgoblin or Shaman, shows sprite 0.
        if (cardName == "goblin")
        {
            getSpriteIndex = 0;
        }
        else if (cardName == "skeleton")
        {
            getSpriteIndex = firstAllySprite;
        }
        else if (cardName == "skelesword")
        {
            getSpriteIndex = firstAllySprite + 1;
        }
        else if (cardName == "skeleshield")
        {
            getSpriteIndex = firstAllySprite + 2;
        }
        else if (cardName == "skelestaff")
        {
            getSpriteIndex = firstAllySprite + 3;
        }
        else if (cardName == "skull")
        {
            getSpriteIndex = firstAllySprite + 4;
        }
        else if (cardName == "skeledog")
        {
            getSpriteIndex = firstAllySprite + 5;
        }
        else if (cardName == "skelebear")
        {
            getSpriteIndex = firstAllySprite + 6;
        }
        else if (cardName == "skelebird")
        {
            getSpriteIndex = firstAllySprite + 7;
        }
        else
        {
            getSpriteIndex = 0;
        }

        spriteImage = Instantiate(manager.GetComponent<PlayerManager>().spriteList[getSpriteIndex], new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
        spriteImage.transform.parent = this.transform;
        // Uses the same text layout as a non-boss CardData: attack, defence and initiative below,
        // the name above. No lane buffs are applied here.
        atkValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x - 0.65F, this.transform.position.y - 1, -2), Quaternion.identity);
        defValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x - 0.066F, this.transform.position.y - 1, -2), Quaternion.identity);
        initValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x + 0.473F, this.transform.position.y - 1, -2), Quaternion.identity);
        cardValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x + 0.025F, this.transform.position.y + 1.058F, -2), Quaternion.identity);
        cardValText.GetComponent<TextMesh>().text = cardName;
        cardValText.transform.parent = this.transform;
        defValText.GetComponent<TextMesh>().text = defNum.ToString();
        defValText.transform.parent = this.transform;
        atkValText.GetComponent<TextMesh>().text = atkNum.ToString();
        atkValText.transform.parent = this.transform;
        initValText.GetComponent<TextMesh>().text = initNum.ToString();
        initValText.transform.parent = this.transform; 
    }

    // Update is called once per frame
    void Update()
    {

    }
}
