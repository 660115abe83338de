/*
 * Runs the merge animation. The ally and drop cards slide toward each other. Once they meet, one
 * stat of the chosen ally in PlayerManager.playerDeck goes up by one, the drop card is hidden and
 * the camera shakes. After three seconds, stage and roomcount are advanced and the Menu scene
 * loads. lootAlly and lootEnemy are copied from PlayerManager, where LootManager.fuseCards filled
 * them before loading this scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetMergeCards : MonoBehaviour
{
    public AllyCard lootAlly;
    public AllyCard lootEnemy;

    public GameObject allyObject;
    public GameObject enemyObject;
    private bool centered;
    private bool shook;
    private bool statchange;
    public int speed = 3;

    public Camera camera;
    public ParticleSystem spark;

    void Start()
    {
        lootAlly = PlayerManager.lootAlly;
        lootEnemy = PlayerManager.lootEnemy;
    }

    void Update()
    {
        // Both cards move while the ally is still right of 1.32 and the drop still left of it.
        // Once either crosses, centered is set and never cleared, so movement stops for good.
        if (allyObject.transform.position.x >= 1.32 && enemyObject.transform.position.x <= 1.32) //moving cards to center
        {
            allyObject.transform.Translate(Vector2.left * speed * Time.deltaTime);
            enemyObject.transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
        else { centered = true; }

        // shook makes this block run only once, so the stat change, shake and scene load happen a
        // single time.
        if (centered && !shook) //actual screenshake function
        {
         
            if(!statchange)
            {
                // lootAlly.lanePos is already 0-based, because fuseCards subtracts 1. currentAlly
                // refers to the deck entry itself, so the increments below persist into later
                // scenes.
                var currentAlly = PlayerManager.playerDeck[lootAlly.lanePos];
                if (lootEnemy.cardName == "atk Increase")
                {
                    currentAlly.atkVal++;
                    // Only the text of the stat that changed is rewritten on the LootAllyData
                    // display.
                    allyObject.GetComponent<LootAllyData>().atkValText.GetComponent<TextMesh>().text = currentAlly.atkVal.ToString();
                }
                else if (lootEnemy.cardName == "def Increase")
                {
                    currentAlly.defVal++;
                    allyObject.GetComponent<LootAllyData>().defValText.GetComponent<TextMesh>().text = currentAlly.defVal.ToString();
                }
                else if (lootEnemy.cardName == "init Increase")
                {
                    currentAlly.initVal++;
                    allyObject.GetComponent<LootAllyData>().initValText.GetComponent<TextMesh>().text = currentAlly.initVal.ToString();
                }
                statchange = true;
            }
            enemyObject.SetActive(false);
            // The spark is cleared and moved to the camera's x and y at z -1.5.
            spark.Clear();
            spark.transform.position = camera.transform.position;
            spark.transform.position = new Vector3(spark.transform.position.x, spark.transform.position.y, -1.5f);
            camera.GetComponent<ShakeBehavior2>().TriggerShake();
            shook = true;
            StartCoroutine(shakeAndLoad());
        }

    }


    IEnumerator shakeAndLoad()
    {
        yield return new WaitForSeconds(3);
        // After the three-second wait, these increments shift the next room's lineup pick in
        // EnemyManager.enemyDecklvl1.
        PlayerManager.stage++;
        EnemyManager.roomcount++;

        SceneManager.LoadScene("Menu");
    }
}
