/*
 * Runs an automatic card battle between allies and enemies after the battle button is pressed.
 * Start splits the prefab cards into ally and enemy arrays. enableBattleMode raises a flag that
 * Update turns into a sort by initiative, and from then on Update takes one attacker per turn by
 * rotating the prefab array. Each attacker slides toward the other side in cardAttackMove, which
 * calls activateParticle and, at the turning point, inflictDamage once, then slides it back and
 * asks for the next attacker. When a side's count reaches zero, GameOver stops the turns, plays a
 * sound and loads the loot or game-over scene two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class BattleManager : MonoBehaviour
{
    /// <summary>
    /// Every card in the battle, in turn order once battleOrder has run; attackTarget rotates it so
    /// index 0 holds the next attacker.
    /// </summary>
    public GameObject[] prefab;
    public GameObject[] spriteList;
    public GameObject ValTextPrefab;
    public Camera camera;
    public bool Battle = true;
    public int numberOfAlly;
    public int numberOfEnemy;
    public float speed = 7f;
    public bool enableBattle;
    bool startAttacking;
    bool moveCard;
    public GameObject battleButton;
    GameObject curAttacker;
    bool moveForward;
    bool appliedDamage;
    bool onBattleStart = true;



    /// <summary>
    /// Capacity is six per side, so Start throws IndexOutOfRangeException if prefab holds more than
    /// six allies or more than six enemies.
    /// </summary>
    GameObject[] allyArray = new GameObject[6];
    GameObject[] enemyArray = new GameObject[6];
    int allyIndex = 0;
    int enemyIndex = 0;
    /// <summary>
    /// 0 while the battle runs, 1 when the ally count reaches zero (loss), 2 when the enemy count
    /// reaches zero (win); only inflictDamage sets it.
    /// </summary>
    int GameOver = 0;

    public bool isBattling;

    [HideInInspector]
    private GameObject spriteImage;
    [HideInInspector]
    private GameObject cardName;

    public GameObject slashAnimation;
    public ParticleSystem spark;
     bool partActivated = false;
     bool isRotated = false;

     public float currentspeed = 3f;
     public float accel = 20f;
     public AudioSource audioData;
     public AudioSource audioData2;
     public AudioSource background;
     public AudioSource lose;
     public AudioSource win;
     private bool sfx = false;

    // Start is called before the first frame update
    void Start()
    {
        // The empty catch lets the battle start when no object is tagged Music, where
        // FindGameObjectWithTag returns null and the GetComponent call throws.
        try{
            GameObject.FindGameObjectWithTag("Music").GetComponent<MusicClass>().StopMusic();
        }catch{

        }
        foreach(GameObject card in prefab){
            // Cards are split by isAlly into the side arrays used for targeting, and the counts
            // become the living totals that inflictDamage lowers.
            if(card.GetComponent<CardData>().isAlly){
                this.allyArray[allyIndex] = card;
                allyIndex++;
            
            }
            else{
                this.enemyArray[enemyIndex] = card;
                enemyIndex++;
            }
        }
        numberOfAlly = allyIndex;
        numberOfEnemy = enemyIndex;
    }

    // Update is called once per frame
    [System.Obsolete]
    void Update()
    {
        if (GameOver == 1 || GameOver == 2)
        {
            // The result is handled only after the last attacker has returned (moveCard false), so
            // the final hit's movement finishes first.
            if (this.moveCard == false)
            {
                // This overrides the true that cardAttackMove sets on return, which stops any
                // further turns.
                startAttacking = false;
                if (GameOver == 2)
                {
                    // This branch runs every frame after the battle ends, so sfx keeps the sound
                    // and the coroutine to a single start.
                    if(sfx == false) {
                        win.Play();
                        sfx = true;
                        StartCoroutine(goToLootScene());
                    }
                }
                else {
                    if(sfx == false) 
                    {
                        lose.Play();
                        sfx = true;
                        StartCoroutine(goToLoseScene());
                    }
                    // On a loss the run's stage, room count and gold are reset here on every frame
                    // until the coroutine loads the GameOver scene.
                    PlayerManager.stage = 0;
                    EnemyManager.roomcount = 0;
                    PlayerManager.Gold = 0;
                }
            }
        }

        // While onBattleStart is true, a sceneLoader coroutine is started each frame; the first
        // one to finish, one second in, clears the flag and lets enableBattleMode accept the
        // button.
        if(onBattleStart){
            StartCoroutine(sceneLoader());
        }
        // enableBattle is a one-frame request: the cards are ordered by initiative once, and the
        // first turn is then requested through startAttacking.
        if (enableBattle)
        {
            battleOrder();
            enableBattle = false;
            startAttacking = true;
            isBattling = true;
        }
        // Starts a turn by picking the next attacker and resetting the per-attack flags, so the
        // movement, spark and damage each happen once in this attack.
        if (startAttacking)
        {
            attackTarget();
            startAttacking = false;
            moveCard = true;
            moveForward = true;
            appliedDamage = false;
            partActivated = false;

        }
        // Dead cards stay in the rotation; a dead attacker's turn is skipped by requesting the
        // next attacker, which is picked on the following frame.
        if (this.moveCard == true && !curAttacker.GetComponent<CardData>().isDead)
        {
            cardAttackMove();
        }
        else if (this.moveCard == true && curAttacker.GetComponent<CardData>().isDead)
        {
            this.moveCard = false;
            startAttacking = true;

        }
    }

    [System.Obsolete]
    void inflictDamage() {
        camera.GetComponent<ShakeBehavior2>().TriggerShake();
        int laneIndex = curAttacker.GetComponent<CardData>().lanePos;
        // Set once a live target is found.
        GameObject dmgTarget = null;
        bool hasTarget = false;
        
        if(curAttacker.GetComponent<CardData>().isAlly){
        while (hasTarget == false)
        {
            foreach (GameObject enemyCard in enemyArray)
            {
                if (enemyCard != null && enemyCard.GetComponent<CardData>().lanePos == laneIndex)
                {
                    if (enemyCard.GetComponent<CardData>().isDead)
                    {
                        // The foreach goes on checking the new lane against the remaining cards,
                        // and the while repeats the full scan if no later card in the array
                        // matched.
                        laneIndex -= 1;
                        if (laneIndex <= 0)
                        {
                            laneIndex = 3;
                        }
                    }
                    else
                    {
                        dmgTarget = enemyCard;
                        hasTarget = true;
                    }
                }

            }
        }
        }
        else {
            while (hasTarget == false)
            {
                foreach(GameObject allyCard in allyArray) {
                    if (allyCard != null && allyCard.GetComponent<CardData>().lanePos == laneIndex)
                    {
                        if (allyCard.GetComponent<CardData>().isDead)
                        {
                        laneIndex -= 1;
                            if (laneIndex <= 0)
                            {
                                laneIndex = 3;
                            }
                        }
                        else
                        {
                        dmgTarget = allyCard;
                            hasTarget = true;
                        }
                    }
                }
            }
        }

        // Enemy attacks come from above, so the spark, already turned by activateParticle, is
        // placed one unit below the attacker.
        if(!curAttacker.GetComponent<CardData>().isAlly){
            spark.transform.position = new Vector3(curAttacker.transform.position.x, curAttacker.transform.position.y - 1, spark.transform.position.z);    
        }


        int atkNumber = curAttacker.GetComponent<CardData>().atkNum;
        int defNumber = dmgTarget.GetComponent<CardData>().defNum;
        // Defence works as hit points: defNum 5 hit by atkNum 3 leaves 2, and that value is
        // written to the target's defence text.
        defNumber -= atkNumber;
        dmgTarget.GetComponent<CardData>().defNum = defNumber;
        dmgTarget.GetComponent<CardData>().defValText.GetComponent<TextMesh>().text = defNumber.ToString();
        if(dmgTarget.GetComponent<CardData>().isAlly) {
            audioData.Play();
        }
        else {
            audioData2.Play();            
        }
        // Only living cards are targeted, so a card is counted off its side at most once. A call
        // kills at most one card, so both counts cannot reach zero on the same hit.
        if (defNumber <= 0)
        {
            dmgTarget.GetComponent<CardData>().isDead = true;
            if (!dmgTarget.GetComponent<CardData>().isAlly)
            {
                numberOfEnemy -= 1;
            }
            else if(dmgTarget.GetComponent<CardData>().isAlly)
            {
                numberOfAlly -= 1;
            }
            if(numberOfAlly == 0) 
            {
                GameOver = 1;
            }
            else if(numberOfEnemy == 0)
            {
                GameOver = 2;
            }
        }

    }

    [System.Obsolete]
    void cardAttackMove() {
        // Speed grows by at most 1 per frame on both legs; with accel 20 at 60 fps it gains about
        // 0.33 a frame. It is reset to 3 only at the turning point, so the next attacker starts at
        // whatever speed the previous return leg reached.
        currentspeed += Mathf.Min(accel * Time.deltaTime, 1.0f);
        curAttacker.transform.position =  new Vector3(curAttacker.transform.position.x, curAttacker.transform.position.y, -3f);
        if (curAttacker.GetComponent<CardData>().isAlly) {
            // The spark fires once per attack, when the attacker passes y = 0.5; Update clears
            // partActivated at the start of each turn.
            if (curAttacker.transform.position.y > 0.5 && partActivated == false)
            {
                activateParticle();
            }
            if (moveForward)
            {
                curAttacker.transform.Translate(Vector2.up * currentspeed * Time.deltaTime);
                if (curAttacker.transform.position.y > 1f)
                {
                    moveForward = false;
                    currentspeed = 3f;
                }
            }
            else {
                // This branch runs on every frame of the return leg, and appliedDamage holds
                // inflictDamage to one call per attack.
                if (appliedDamage == false)
                {
                    inflictDamage();
                    appliedDamage = true;
                }
                curAttacker.transform.Translate(Vector2.down * currentspeed * Time.deltaTime);
                if (curAttacker.transform.position.y < -1.997992)
                {
                    // Snapping to the exact resting position keeps overshoot from adding up over
                    // later turns.
                    curAttacker.transform.position = new Vector3(curAttacker.transform.position.x, -1.997992f, -1f);
                    moveCard = false;
                    startAttacking = true;

                }
            }
         
        }
        else {
            // The enemy path mirrors the ally path: the spark fires below y = -0.5 and the card
            // comes to rest at y = 1.997429.
            if (curAttacker.transform.position.y < -0.5 && partActivated == false)
            {
                activateParticle();
            }
            if (moveForward)
            {
                curAttacker.transform.Translate(Vector2.down * currentspeed * Time.deltaTime);
                if (curAttacker.transform.position.y < -1f)
                {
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
                if (curAttacker.transform.position.y > 1.997429)
                {
                    curAttacker.transform.position = new Vector3(curAttacker.transform.position.x, 1.997429f, -1f);
                    moveCard = false;
                    startAttacking = true;

                }
            }
        }
    }
    [System.Obsolete]
    void activateParticle() {
        spark.Clear();
        spark.Stop();
        spark.Play();
        if (!curAttacker.GetComponent<CardData>().isAlly) {
            if (isRotated == false)
            {
                spark.transform.Rotate(new Vector3(180, 0, 0));
                isRotated = true;
            }

            spark.startColor = Color.blue;
            spark.transform.position = new Vector3(curAttacker.transform.position.x, curAttacker.transform.position.y - 1, spark.transform.position.z);
        }
        else {
            if (isRotated == true)
            {
                spark.transform.Rotate(new Vector3(180, 0, 0));
                isRotated = false;
            }

            spark.startColor = Color.yellow;
            spark.transform.position = new Vector3(curAttacker.transform.position.x, curAttacker.transform.position.y + 1, spark.transform.position.z);
        }
        this.partActivated = true;
    }

    /// <summary>
    /// Takes prefab[0] as the attacker and moves it to the end while shifting the rest forward, so
    /// the attack order cycles: with six cards, [A,B,C,D,E,F] becomes [B,C,D,E,F,A].
    /// </summary>
    void attackTarget() {

        this.curAttacker = prefab[0];
        GameObject temp = prefab[0];
        //swap card so next card in array becomes current attacker
        GameObject[] temparr = new GameObject[6];
        for (int i = 1; i < prefab.Length; i++)
        {
            temparr[i - 1] = prefab[i];
        }
        prefab = temparr;
        prefab[prefab.Length - 1] = temp;
    }

    /// <summary>
    /// Called for the battle button. It is ignored during the first second, while onBattleStart is
    /// set, and hides the button once the battle begins.
    /// </summary>
    public void enableBattleMode() {
        if(!onBattleStart)
        {
            this.enableBattle = true;
            battleButton.SetActive(false);
        }
    }

    /// <summary>
    /// Orders the cards by initNum, highest first, by sorting ascending and then reversing;
    /// initiatives 2, 5, 3 become 5, 3, 2.
    /// </summary>
    void battleOrder() {
        System.Array.Sort(prefab, (e1, e2) => e1.GetComponent<CardData>().initNum != e2.GetComponent<CardData>().initNum
            ? e1.GetComponent<CardData>().initNum.CompareTo(e2.GetComponent<CardData>().initNum)
            : e1.GetComponent<CardData>().initNum.CompareTo(e2.GetComponent<CardData>().initNum) - 1

        );
        System.Array.Reverse(prefab);

    }
    private IEnumerator goToLoseScene() {
        // Waits two seconds after the lose sound starts, then resets the stage and room count and
        // loads the GameOver scene.
        yield return new WaitForSeconds(2);
        PlayerManager.stage = 0;
        EnemyManager.roomcount = 0;
        SceneManager.LoadScene("GameOver");
    }

    private IEnumerator goToLootScene() {
        // After two seconds, grants 5 energy and adds PlayerManager.loot to Gold, then loads the
        // looting scene; the win branch starts this only once.
        yield return new WaitForSeconds(2);
        PlayerManager.energy += 5;
        PlayerManager.Gold+=PlayerManager.loot;
        SceneManager.LoadScene("looting");
    }

    private IEnumerator sceneLoader() {
        yield return new WaitForSeconds(1.0F);
        onBattleStart = false;
        
    }
}
