/*
 * Runs the boss battle. At start the cards in prefab are split into ally and enemy arrays. Once
 * the player presses the battle button after a two-second intro, prefab is sorted by initiative
 * and the cards take turns in that order. Update works as a frame-driven state machine:
 * startAttacking rotates the next card into curAttacker, and moveCard drives its lunge through
 * cardAttackMove, which fires activateParticle on the way out and calls inflictDamage once at the
 * turnaround. inflictDamage picks a target, lets enemy attackers steal part of that target's
 * highest stat, subtracts attack from defense and sets GameOver when a side has no live cards,
 * after which Update plays the result sound and loads a scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class bossManager : MonoBehaviour
{
    /// <summary>
    /// All battle cards, both sides. After battleOrder it holds them in initiative order, and
    /// attackTarget rotates it every turn, so index 0 is always the next attacker.
    /// </summary>
    public GameObject[] prefab;
    public GameObject[] spriteList;
    public GameObject ValTextPrefab;
    public Camera camera;

    public int numberOfAlly;
    public int numberOfEnemy;

    /// <summary>
    /// Set by enableBattleMode and consumed in Update on the next frame, which sorts the cards and
    /// begins the turn loop.
    /// </summary>
    public bool enableBattle = false;
    private bool startAttacking = false;
    /// <summary>
    /// True while curAttacker is mid-lunge. Game over handling waits for this to clear, so the
    /// final attack animation finishes before the scene changes.
    /// </summary>
    private bool moveCard = false;
    public GameObject battleButton;
    private GameObject curAttacker;

    public float speed = 3;
    /// <summary>
    /// Grows every frame during a lunge and is set back to 3 at each turnaround, so the card starts
    /// its return slowly and speeds up.
    /// </summary>
    public float currentspeed = 3.0f;
    public float accel = 20;
    /// <summary>
    /// moveForward marks the outward half of the lunge, and appliedDamage keeps inflictDamage to
    /// one call per attack.
    /// </summary>
    bool moveForward = false;
    bool appliedDamage = false;

    /// <summary>
    /// Stays true for two seconds after the scene opens. During that time enableBattleMode ignores
    /// the button.
    /// </summary>
    private bool onBattleStart = true;
    public bool Battle = true;

    //Build Sets
    private int allyIndex = 0;
    private int enemyIndex = 0;

    /// <summary>
    /// Fixed at six slots. Start fills them in prefab order, and null slots are skipped when
    /// targets are searched.
    /// </summary>
    private GameObject[] allyArray = new GameObject[6];
    private GameObject[] enemyArray = new GameObject[6];

    //Battle Loop Variables
    int GameOver = 0;
    public bool isBattling = false;
    public GameObject slashAnimation;

    [HideInInspector] private GameObject spriteImage = null;
    //Card Information
    [HideInInspector] private GameObject cardName = null;

    //Particle System
    public ParticleSystem spark;
    private bool partActivated = false;
    private bool isRotated = false;
    /// <summary>
    /// 1 means attack, 2 means defense and 3 means initiative. It is written by calculateHighest
    /// and read straight after in inflictDamage.
    /// </summary>
    private int highestStat;

    //Sound Variables
    public AudioSource audioData;
    public AudioSource audioData2;
    public AudioSource background;
    public AudioSource lose;
    public AudioSource win;
    private bool sfx = false;


    // Start is called before the first frame update
    void Start()
    {
        // Exceptions are swallowed, so a scene without a music object tagged "Music" still starts.
        try
        {
            GameObject.FindGameObjectWithTag("Music").GetComponent<MusicClass>().StopMusic();
        }
        catch { }

        //Ally List goes from Far lane closest to camera --> close lane farthest from camera
        //Enemy List goes from Far Lane closest to camera --> close lane farthest from camera
        // Splits cards into ally and enemy arrays of six; more than six of either side would
        // overflow them.
        foreach (GameObject card in prefab)
        {
            if (card.GetComponent<CardData>().isAlly == true)
            {
                allyArray[allyIndex] = card;
                allyIndex++;
            }
            else
            {
                enemyArray[enemyIndex] = card;
                enemyIndex++;
            }
        }
        // These counts are the live totals. inflictDamage decrements them when a card's defense
        // reaches zero, and game over triggers at zero.
        numberOfAlly = allyIndex;
        numberOfEnemy = enemyIndex;
    }

    // Update is called once per frame
    [Obsolete]
    void Update()
    {
        //Game Over Scene
        if (GameOver == 1 || GameOver == 2)
        {
            // Waits until the current lunge finishes before switching scenes. sfx keeps the win or
            // lose sound to one play and its coroutine to one start.
            if (moveCard == false)
            {
                startAttacking = false;
                background.Stop();
                if (GameOver == 2)
                {
                    PlayerManager.stage = 0;
                    EnemyManager.roomcount = 0;
                    if (!sfx) { win.Play(); sfx = true; StartCoroutine(goToWinScene()); }
                }
                else
                {
                    PlayerManager.stage = 0;
                    EnemyManager.roomcount = 0;
                    if (!sfx) { lose.Play(); sfx = true; StartCoroutine(goToLoseScene()); }
                }
            }
        }
        //boss scene start
        if (onBattleStart == true)
        {
            // A new coroutine starts every frame while the flag holds; the first one to finish its
            // two-second wait clears it.
            StartCoroutine(sceneLoader());
        }

        //Enable Battle Mode if True
        if (enableBattle == true)
        {
            battleOrder();
            enableBattle = false;
            startAttacking = true;
            isBattling = true;
        }

        //Should start prefab attack
        if (startAttacking == true)
        {
            // Called again after every finished or skipped attack, so turns cycle through prefab
            // with no end until GameOver stops startAttacking.
            attackTarget();
            startAttacking = false;
            moveCard = true;
            moveForward = true;
            appliedDamage = false;
            partActivated = false;
        }
        //Start Moving Card
        if ((moveCard == true) && !curAttacker.GetComponent<CardData>().isDead)
        {
            cardAttackMove();
        }
        //Skip attackers that are dead
        else if ((moveCard == true) && curAttacker.GetComponent<CardData>().isDead)
        {
            // A dead card uses no frame of movement. The next Update immediately rotates in the
            // following card.
            moveCard = false;
            startAttacking = true;
        }
    }

    [Obsolete]
    private void inflictDamage()
    {
        camera.GetComponent<ShakeBehavior2>().TriggerShake();
        // The lane is read before targeting. Enemy attackers use it to find the ally in the same
        // lane.
        int lanePos = curAttacker.GetComponent<CardData>().lanePos;

        //Match Card to their lane, then apply the damage

        GameObject dmgTarget = null;
        bool targetFound = false;

        if (curAttacker.GetComponent<CardData>().isAlly)
        {
            //Search for Enemy Card
            while (!targetFound)
            {
                // Each non-null enemy overwrites dmgTarget, so the last filled slot of enemyArray
                // is chosen whether or not it is dead.
                foreach (GameObject enemy in enemyArray)
                {
                    if (enemy != null)
                    {
                        lanePos = 2;
                        dmgTarget = enemy;
                        targetFound = true;
                    }
                }
            }
        }
        else
        {
            //lampos is same
            while (!targetFound)
            {
                foreach (GameObject ally in allyArray)
                {

                    // When the ally in this lane is dead, the lane steps down and wraps from 1 to
                    // 3, and the same pass keeps looking. For example, with lane 2 dead and lane 1
                    // alive, lanePos becomes 1 and the lane-1 ally is hit. The while loop ends
                    // only once a live ally is matched.
                    if (ally != null && ally.GetComponent<CardData>().lanePos == lanePos)
                    {

                        if (ally.GetComponent<CardData>().isDead == true)
                        {
                            lanePos--;
                            if (lanePos <= 0)
                            {
                                lanePos = 3;
                            }
                        }
                        else
                        {
                            dmgTarget = ally;
                            targetFound = true;
                        }

                    }
                }
                
            }
        }

        //Move Spark Below The Attacker, activateParticle has already flipped it
        if (!curAttacker.GetComponent<CardData>().isAlly)
        {
            spark.transform.position = new Vector3(curAttacker.transform.position.x, curAttacker.transform.position.y - 1, spark.transform.position.z);
        }

        //Figure Out Highest Stat
        if (!curAttacker.GetComponent<CardData>().isAlly)
        {
            // The steal happens before damage is computed, so a boosted attack counts in this same
            // hit. The target's own stats are not lowered.
            calculateHighest(dmgTarget);

            //Show Stolen Stat On Card of Attacker
            int totalAtk = dmgTarget.GetComponent<CardData>().atkNum;
            int totalDef = dmgTarget.GetComponent<CardData>().defNum;
            int totalInit = dmgTarget.GetComponent<CardData>().initNum;

            //Set Stat Steal Amount
            if (highestStat == 1)
            {
                // Rounds up. A target with attack 7 gives ceil(7/3) = 3, so the attacker's attack
                // rises by 3.
                int stolenStat = (int)Math.Ceiling((double)totalAtk / 3);
                curAttacker.GetComponent<CardData>().atkNum += stolenStat;
                curAttacker.GetComponent<CardData>().atkValText.GetComponent<TextMesh>().text = curAttacker.GetComponent<CardData>().atkNum.ToString();
            }
            else if (highestStat == 3)
            {
                // Initiative is stolen at a fifth rather than a third. A target with initiative 11
                // gives ceil(11/5) = 3.
                int stolenStat = (int)Math.Ceiling((double)totalInit / 5);
                curAttacker.GetComponent<CardData>().initNum += stolenStat;
                curAttacker.GetComponent<CardData>().initValText.GetComponent<TextMesh>().text = curAttacker.GetComponent<CardData>().initNum.ToString();
            }
            else if (highestStat == 2)
            {
                int stolenStat = (int)Math.Ceiling((double)totalDef / 3);
                curAttacker.GetComponent<CardData>().defNum += stolenStat;
                curAttacker.GetComponent<CardData>().defValText.GetComponent<TextMesh>().text = curAttacker.GetComponent<CardData>().defNum.ToString();
            }
        }

        //Apply Damage
        int dmg = curAttacker.GetComponent<CardData>().atkNum;
        // Defense doubles as hit points. A target with defense 5 hit by attack 8 is left at -3 and
        // is marked dead by the check below.
        int def = dmgTarget.GetComponent<CardData>().defNum;
        def -= dmg;
        dmgTarget.GetComponent<CardData>().defNum = def;
        dmgTarget.GetComponent<CardData>().defValText.GetComponent<TextMesh>().text = def.ToString();

        //Play Sound, ally is correct turn
        if (dmgTarget.GetComponent<CardData>().isAlly)
        {
            audioData.Play();
        }
        else
        {
            audioData2.Play();
        }

        if (def <= 0)
        {
            //set card dead
            dmgTarget.GetComponent<CardData>().isDead = true;
            if (!dmgTarget.GetComponent<CardData>().isAlly)
            {
                numberOfEnemy--;
            }
            else if (dmgTarget.GetComponent<CardData>().isAlly)
            {
                
                numberOfAlly--;
            }

            //if ally is dead check if entire hand is dead
            if (numberOfAlly == 0)
            {
                // GameOver is 1 for a loss and 2 for a win. Allies are checked first, so if both
                // counts reach zero the result is a loss.
                GameOver = 1;
            }
            //if enemy is dead, check if entire enemy hand is dead
            else if (numberOfEnemy == 0)
            {
                GameOver = 2;
            }
        }

        

        //Checks should have occured with enemy and ally array alive checks at this point. Now make enemies proceed
        if (!curAttacker.GetComponent<CardData>().isAlly)
        {
            // After each attack the enemy steps to the next lane down, in the cycle 3, 2, 1, 3.
            // cardAttackMove then snaps it to that lane's x position once it returns.
            curAttacker.GetComponent<CardData>().lanePos--;
            if(curAttacker.GetComponent<CardData>().lanePos == 0)
            {
                curAttacker.GetComponent<CardData>().lanePos = 3;
            }
        }
    }

    /// <summary>
    /// The first three branches already cover every case, because one of the three values is always
    /// the largest. Ties go to defense first, then attack. For example, atk 5, def 5, init 2 gives
    /// 2.
    /// </summary>
    private void calculateHighest(GameObject enemy)
    {
        int attack = enemy.GetComponent<CardData>().atkNum;
        int defense = enemy.GetComponent<CardData>().defNum;
        int initiative = enemy.GetComponent<CardData>().initNum;

        if (defense >= attack && defense >= initiative)
        {
            highestStat = 2;
        }
        else if (attack >= defense && attack >= initiative)
        {
            highestStat = 1;
        }
        else if (initiative >= attack && initiative >= defense)
        {
            highestStat = 3;
        }
        else if (defense >= attack || defense >= initiative)
        {
            highestStat = 2;
        }
        else if (attack >= defense || attack >= initiative)
        {
            highestStat = 1;
        }
        else if (initiative >= attack || initiative >= defense)
        {
            highestStat = 3;
        }
        else
        {
            highestStat = 2;
        }
        

    }


    [Obsolete]
    private void cardAttackMove()
    {
        // The acceleration added per frame is capped at 1, so a long frame cannot make the card
        // jump.
        currentspeed += Mathf.Min(accel * Time.deltaTime, 1);
        //Undo movement that is happening while sliding during attacks
        curAttacker.transform.position = new Vector3(curAttacker.transform.position.x, curAttacker.transform.position.y, -3);

        if (curAttacker.GetComponent<CardData>().isAlly == true)
        {
            // The spark fires once per attack, when the card crosses y 0.5 on its way up.
            // partActivated is cleared for each new attacker in Update.
            if (curAttacker.transform.position.y > 0.5 && partActivated == false)
            {
                activateParticle();
            }
            if (moveForward == true)
            {
                curAttacker.transform.Translate(Vector2.up * currentspeed * Time.deltaTime);
                // Crossing y 1.0 ends the outward move. On the next frame the else branch applies
                // damage and starts the return.
                if (curAttacker.transform.position.y > 1.0f)
                {
                    //Apply Damage to Card
                    moveForward = false;
                    currentspeed = 3f;
                }
            }
            else
            {
                if (appliedDamage == false)
                {
                    inflictDamage();
                    appliedDamage = true;
                }
                curAttacker.transform.Translate(Vector2.down * currentspeed * Time.deltaTime);
                // Overshoot past the resting row is clamped back to y -1.997992 and z -1 before
                // the next turn is requested.
                if (curAttacker.transform.position.y < -1.997992)
                {
                    curAttacker.transform.position = new Vector3(curAttacker.transform.position.x, -1.997992f, -1);
                    moveCard = false;
                    startAttacking = true;
                }
            }
        }
        else
        {
            if (curAttacker.transform.position.y < -0.5f && partActivated == false)
            {
                activateParticle();
            }
            if (moveForward == true)
            {
                // This is the mirror of the ally lunge: the enemy moves down to y -1.0 and then
                // back up.
                curAttacker.transform.Translate(Vector2.down * currentspeed * Time.deltaTime);
                if (curAttacker.transform.position.y < -1.0f)
                {
                    //Apply Damage to Card
                    moveForward = false;
                    currentspeed = 3f;
                }
            }
            else
            {
                if (appliedDamage == false)
                {
                    inflictDamage();
                    appliedDamage = true;
                }
                curAttacker.transform.Translate(Vector2.up * currentspeed * Time.deltaTime);
                // On return the enemy is first clamped to its row. Its x is then reset from
                // lanePos, which inflictDamage already advanced.
                if (curAttacker.transform.position.y > 1.997429)
                {
                    //Locks to next enemy after performing attack
                    curAttacker.transform.position = new Vector3(curAttacker.transform.position.x, 1.997429f, -1);
                    moveCard = false;
                    startAttacking = true;
                    if (!curAttacker.GetComponent<CardData>().isAlly)
                    {
                        //Correct Enemy Positioning

                       //When a card dies, the lanepos handles everything dealing with their positions
                        if (curAttacker.GetComponent<CardData>().lanePos == 1)
                        {
                            // Lanes 1, 2 and 3 map to x -1.5, 1.5 and 4.5. Any other lane value
                            // falls into the last branch.
                            curAttacker.transform.position = new Vector3(-1.5f, 1.989796f, -4);
                        }
                        else if (curAttacker.GetComponent<CardData>().lanePos == 2)
                        {
                            curAttacker.transform.position = new Vector3(1.5f, 1.989796f, -4);
                            
                        }
                        else
                        {
                            curAttacker.transform.position = new Vector3(4.5f, 1.989796f, -4);
                        }
                          
                    }
                  
                }
            }
        }
    }

    [Obsolete]
    private void activateParticle()
    {
        // Clear and Stop before Play restart the burst, even if the previous one is still running.
        spark.Clear();
        spark.Stop();
        spark.Play();
        if (!curAttacker.GetComponent<CardData>().isAlly)
        {
            if (!isRotated)
            {
                // isRotated tracks the flip, so the spark turns 180 degrees only when the
                // attacking side changes. It then points down, below an enemy, and up, above an
                // ally.
                spark.transform.Rotate(new Vector3(180, 0, 0));
                isRotated = true;
            }
            spark.startColor = Color.blue;
            spark.transform.position = new Vector3(curAttacker.transform.position.x, curAttacker.transform.position.y - 1, spark.transform.position.z);
        }
        else
        {
            if (isRotated)
            {
                spark.transform.Rotate(new Vector3(180, 0, 0));
                isRotated = false;
            }
            spark.startColor = Color.yellow;
            spark.transform.position = new Vector3(curAttacker.transform.position.x, curAttacker.transform.position.y + 1, spark.transform.position.z);
        }

        partActivated = true;
    }

    private void attackTarget()
    {

        // Rotation by one: [A, B, C, D] becomes [B, C, D, A], with A as the attacker. The new
        // array has four slots, which matches a prefab of four cards.
        curAttacker = prefab[0];

        GameObject temp = prefab[0];
        GameObject[] newArray = new GameObject[4];
        for (int i = 1; i < prefab.Length; i++)
        {
            newArray[i - 1] = prefab[i];
        }
        prefab = newArray;
        prefab[prefab.Length - 1] = temp;
    }

    public void enableBattleMode()
    {

        // Presses during the intro are ignored, and the button stays visible so it can be pressed
        // again.
        if (onBattleStart != true)
        {
            enableBattle = true;
            battleButton.SetActive(false);
        }
        


    }
    private void battleOrder()
    {
        // Sorting reorders prefab itself, so card order from here on follows initiative rather
        // than lanes.
        //From highest to lowest initiative
        Array.Sort(prefab, (e1, e2) => e1.GetComponent<CardData>().initNum.CompareTo(e2.GetComponent<CardData>().initNum));
        // Sorting ascending and then reversing gives the highest initiative first. Array.Sort is
        // not stable, so cards with equal initiative have no fixed order.
        Array.Reverse(prefab);
    }

    IEnumerator sceneLoader()
    {
        // Two seconds of intro before battle input is accepted.
        yield return new WaitForSeconds(2f);
        onBattleStart = false;
    }

    IEnumerator goToWinScene()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("YouWin");
    }

    IEnumerator goToLoseScene()
    {
        // These statics are also reset in Update before this runs, so the run restarts from stage
        // 0 after a loss.
        EnemyManager.roomcount = 0;
        PlayerManager.stage = 0;
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("GameOver");

    }

}
