/*
 * Builds the ally card's display in the merge scene from GetMergeCards.lootAlly. It chooses a
 * sprite from PlayerManager.spriteList by card name, then creates four text objects for the name
 * and the atk, def and init values, all parented to this card. GetMergeCards later rewrites one of
 * the value texts through atkValText, defValText or initValText, so those fields are null until
 * this Start has run.
 */
using UnityEngine;

public class LootAllyData : MonoBehaviour
{
    public GameObject manager;
    public string cardName;
    public int id;

    public int atkNum = 3;
    public int defNum = 3;
    public int initNum = 3;

    public GameObject ValTextPrefab;
    [HideInInspector]
    public GameObject atkValText;
    [HideInInspector]
    public GameObject defValText;
    [HideInInspector]
    public GameObject initValText;
    [HideInInspector]
    public GameObject cardValText;
    [HideInInspector]
    private GameObject spriteImage;

    void Start()
    {
        var getSpriteIndex = 0;
        // Reads whatever lootAlly GetMergeCards holds at this moment; its own Start copies
        // PlayerManager.lootAlly into that field.
        cardName = manager.GetComponent<GetMergeCards>().lootAlly.cardName;
        atkNum = manager.GetComponent<GetMergeCards>().lootAlly.atkVal;
        defNum = manager.GetComponent<GetMergeCards>().lootAlly.defVal;
        initNum = manager.GetComponent<GetMergeCards>().lootAlly.initVal;
        // spriteList holds goblin at 0 and the eight skeleton types from firstAllySprite, so
        // skelebear is 1+6=7. Hobgoblin, Hound, Troll and Shaman sit at 9–12. Unknown names fall
        // back to the goblin sprite.
        var firstAllySprite = 1;

        if (cardName == "goblin") { getSpriteIndex = 0; }
        else if (cardName == "Hobgoblin") { getSpriteIndex = 9; }
        else if (cardName == "Hound") { getSpriteIndex = 10; }
        else if (cardName == "Troll") { getSpriteIndex = 11; }
        else if (cardName == "Shaman") { getSpriteIndex = 12; }
        else if (cardName == "skeleton") { getSpriteIndex = firstAllySprite; }
        else if (cardName == "skelesword") { getSpriteIndex = firstAllySprite + 1; }
        else if (cardName == "skeleshield") { getSpriteIndex = firstAllySprite + 2; }
        else if (cardName == "skelestaff") { getSpriteIndex = firstAllySprite + 3; }
        else if (cardName == "skull") { getSpriteIndex = firstAllySprite+ 4; }
        else if (cardName == "skeledog") { getSpriteIndex = firstAllySprite + 5; }
        else if (cardName == "skelebear") { getSpriteIndex = firstAllySprite + 6; }
        else if (cardName == "skelebird") { getSpriteIndex = firstAllySprite + 7; }
        else { getSpriteIndex = 0; }

        // The sprite sits at z -3, behind the texts at -2, and is parented so it moves with the
        // card.
        spriteImage = Instantiate(manager.GetComponent<PlayerManager>().spriteList[getSpriteIndex], new Vector3(transform.position.x, transform.position.y, -3), Quaternion.identity);
        spriteImage.transform.parent = transform;

        


        // The three values sit in a row one unit below the card centre, at x offsets -0.65, -0.066
        // and +0.473, while the name goes 1.058 units above.
        atkValText = Instantiate(ValTextPrefab, new Vector3(transform.position.x - 0.650f, transform.position.y - 1, -2), Quaternion.identity);
        defValText = Instantiate(ValTextPrefab, new Vector3(transform.position.x - 0.066f, transform.position.y - 1, -2), Quaternion.identity);
        initValText = Instantiate(ValTextPrefab, new Vector3(transform.position.x + 0.473f, transform.position.y - 1, -2), Quaternion.identity);
        cardValText = Instantiate(ValTextPrefab, new Vector3(transform.position.x + 0.025f, transform.position.y + 1.058f, -2), Quaternion.identity);
        cardValText.GetComponent<TextMesh>().text = cardName;
        // Each text is parented to this card so it follows the card as GetMergeCards slides it.
        cardValText.transform.parent = transform;
        defValText.GetComponent<TextMesh>().text = defNum.ToString();
        defValText.transform.parent = transform;
        atkValText.GetComponent<TextMesh>().text = atkNum.ToString();
        atkValText.transform.parent = transform;
        initValText.GetComponent<TextMesh>().text = initNum.ToString();
        initValText.transform.parent = transform;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
