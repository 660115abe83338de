/*
 * After a short delay, reads the enemy card in this object's lane from importStatic.enemyDeck and
 * turns its highest stat into a drop named "atk Increase", "def Increase" or "init Increase". It
 * then shows that name above the card and the matching drop sprite from PlayerManager.dropList on
 * it. cardName is the value LootManager.fuseCards later hands to the merge scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetDropData : MonoBehaviour
{
    public int atkNum = 3;
    public int defNum = 3;
    public int initNum = 3;
    //ally data
    public bool isAlly = true;
    public string cardName;
    public bool isDead;
    public int lanePos = 2;

    public GameObject ValTextPrefab;
    [HideInInspector]
    public GameObject spriteImage;

    public GameObject playerDeckManager;
    public GameObject[] spriteList;

    void Start()
    {
        // The work runs in a coroutine so it can wait before reading the deck.
        StartCoroutine(startup());
    }

    IEnumerator startup()
    {
        // Delays the deck reads until 0.1 seconds after Start.
        yield return new WaitForSeconds(0.1f);
        cardName = "";
        // lanePos is 1-based, so lane 2 reads enemyDeck[1].
        atkNum = playerDeckManager.GetComponent<importStatic>().enemyDeck[lanePos - 1].atkVal;
        defNum = playerDeckManager.GetComponent<importStatic>().enemyDeck[lanePos - 1].defVal;
        initNum = playerDeckManager.GetComponent<importStatic>().enemyDeck[lanePos - 1].initVal;
        var highestStat = 0;
        // highestStat is 1 for atk, 2 for def and 3 for init. A unique highest stat wins and ties
        // pick at random among the tied stats. For example, 3,5,2 gives def and 6,3,6 gives atk
        // or init.
        if (atkNum > defNum && atkNum > initNum) { highestStat = 1; }
        else if (defNum > atkNum && defNum > initNum) { highestStat = 2; }
        else if (initNum > atkNum && initNum > defNum) { highestStat = 3; }
        else if (atkNum == defNum && defNum == initNum) { highestStat = Random.Range(1, 4); }
        else if (atkNum == defNum) { highestStat = Random.Range(1, 3); }
        else if (defNum == initNum) { highestStat = Random.Range(2, 4); }
        else if (atkNum == initNum) { if (Random.Range(1, 3) == 1) { highestStat = 1; } else { highestStat = 3; } }

        // Every branch of the chain above sets highestStat to 1, 2 or 3, so one of the first three
        // names is chosen.
        if (highestStat == 1) { cardName = "atk Increase"; }
        else if (highestStat == 2) { cardName = "def Increase"; }
        else if (highestStat == 3) { cardName = "init Increase"; }
        else { cardName = "wut"; }

        // The name text sits 1.058 units above the card centre at z -2.
        GameObject valueText = Instantiate(ValTextPrefab, new Vector3(transform.position.x + 0.025f, transform.position.y + 1.058f, -2), Quaternion.identity);
        valueText.GetComponent<TextMesh>().text = cardName;
        var drop = 0;
        // Maps the name to dropList index 0, 1 or 2, the same order LootDataEnemy uses to show the
        // drop in the merge scene.
        if (cardName == "atk Increase") { drop = 0; }
        else if (cardName == "def Increase") { drop = 1; }
        else if (cardName == "init Increase") { drop = 2; }
        // The drop sprite is placed at z -6 and parented to this card so it moves with it.
        spriteImage = Instantiate(playerDeckManager.GetComponent<PlayerManager>().dropList[drop], new Vector3(transform.position.x, transform.position.y, -6),Quaternion.identity);
        spriteImage.transform.parent = transform;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
