/*
 * Builds the drop card's display in the merge scene from GetMergeCards.lootEnemy. Only its name is
 * read: it is shown above the card, and the matching sprite from PlayerManager.dropList is placed
 * on the card, using the same name-to-index mapping as GetDropData. The stat fields keep their
 * defaults.
 */
using UnityEngine;

public class LootDataEnemy : MonoBehaviour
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
    public GameObject spriteImage;

    void Start()
    {
        cardName = manager.GetComponent<GetMergeCards>().lootEnemy.cardName;

        cardValText = Instantiate(ValTextPrefab, new Vector3(transform.position.x + 0.025f, transform.position.y + 1.058f, -2), Quaternion.identity);
        cardValText.GetComponent<TextMesh>().text = cardName;
        cardValText.transform.parent = transform;

        // drop stays 0 for any name outside the three matched ones, so an unknown name shows the
        // sprite at index 0.
        var drop = 0;
        if (cardName == "atk Increase") { drop = 0; }
        else if (cardName == "def Increase") { drop = 1; }
        else if (cardName == "init Increase") { drop = 2; }

        // The sprite is placed at z -2 and parented so it moves with the card.
        spriteImage = Instantiate(manager.GetComponent<PlayerManager>().dropList[drop], new Vector3(transform.position.x, transform.position.y, -2), Quaternion.identity);
        spriteImage.transform.parent = transform;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
