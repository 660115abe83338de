/*
 * Holds one card's attack, defence and initiative and shows them as floating text around its
 * sprite. Start loads the stats from the boss preset or from the deck slot given by lanePos, and
 * creates the sprite and four text objects as children. It also copies the run's lane buffs into
 * importStatic and, for allies in battle, applies the buff for the card's lane. updateLaneBuff
 * shifts that buff when an ally changes lane, updateSprite reloads stats and look from the player
 * deck, and Update turns a battle card with no defence left into a tombstone. BattleManager reads
 * and lowers these same fields during combat.
 */
using UnityEngine;

public class CardData : MonoBehaviour
{
    /// <summary>
    /// These are defaults only; Start overwrites all three from the boss preset or a deck.
    /// </summary>
    public int atkNum = 3;
    public int defNum = 3;
    public int initNum = 3;
    /// <summary>
    /// Chooses which deck Start reads and, together with inBattle, whether lane buffs apply;
    /// updateLaneBuff does nothing for enemies.
    /// </summary>
    public bool isAlly=true;
    public string cardName;
    public int id;
    /// <summary>
    /// Lane buffs in Start and the tombstone swap in Update happen only when this is set.
    /// </summary>
    public bool inBattle;
    /// <summary>
    /// BattleManager sets this when defence reaches zero; Update here checks defNum instead.
    /// </summary>
    public bool isDead;
    /// <summary>
    /// Lanes run 1 to 3. lanePos - 1 indexes playerDeck and enemyDeck, and BattleManager uses the
    /// lane to pick targets. Lane 1 carries the attack buff, lane 2 the defence buff and lane 3 the
    /// initiative buff.
    /// </summary>
    public int lanePos;
    public GameObject ValTextPrefab;
    /// <summary>
    /// Object whose PlayerManager supplies spriteList and tombstone.
    /// </summary>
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
    /// <summary>
    /// Object whose importStatic holds the decks and the lane buff amounts.
    /// </summary>
    public GameObject playerDeckManager;
    /// <summary>
    /// A boss ignores the decks, uses fixed stats and gets a wider text layout.
    /// </summary>
    public bool isBoss = false;
    
    /// <summary>
    /// Shifts an ally's lane buff after a lane change. It adds the new lane's buff and marks that
    /// value cyan, then removes prevLane's buff and sets that value back to white. With atkLaneBuf
    /// 2 and defLaneBuf 1, a lane-1 card showing attack 5 that moves to lane 2 gains 1 defence and
    /// drops to attack 3. A prevLane equal to lanePos or outside 1 to 3 removes nothing.
    /// </summary>
    public void updateLaneBuff(int prevLane)
    {
        if (isAlly)
        {
            if (lanePos == 1)
            {
                // The buff amounts are read on every call, so they must match those in effect when
                // the card entered prevLane, or the removed amount will differ from the one added.
                atkNum += playerDeckManager.GetComponent<importStatic>().atkLaneBuf;
                atkValText.GetComponent<TextMesh>().text = atkNum.ToString();
                atkValText.GetComponent<TextMesh>().color = Color.cyan; 
                if (prevLane == 2)
                {
                    defNum -= playerDeckManager.GetComponent<importStatic>().defLaneBuf;
                    defValText.GetComponent<TextMesh>().text = defNum.ToString();
                    defValText.GetComponent<TextMesh>().color = Color.white; 

                }
                else if (prevLane == 3)
                {
                    initNum -= playerDeckManager.GetComponent<importStatic>().initLaneBuf;
                    initValText.GetComponent<TextMesh>().text = initNum.ToString();
                    initValText.GetComponent<TextMesh>().color = Color.white; 
                }
            }
            if (lanePos == 2)
            {
                defNum += playerDeckManager.GetComponent<importStatic>().defLaneBuf;
                defValText.GetComponent<TextMesh>().text = defNum.ToString();
                defValText.GetComponent<TextMesh>().color = Color.cyan;
                if (prevLane == 1)
                {
                    atkNum -= playerDeckManager.GetComponent<importStatic>().atkLaneBuf;
                    atkValText.GetComponent<TextMesh>().text = atkNum.ToString();
                    atkValText.GetComponent<TextMesh>().color = Color.white; 


                }
                else if (prevLane == 3)
                {
                    initNum -= playerDeckManager.GetComponent<importStatic>().initLaneBuf;
                    initValText.GetComponent<TextMesh>().text = initNum.ToString();
                    initValText.GetComponent<TextMesh>().color = Color.white; 
                }
            }
            if (lanePos == 3)
            {
                initNum += playerDeckManager.GetComponent<importStatic>().initLaneBuf;
                initValText.GetComponent<TextMesh>().text = initNum.ToString();
                initValText.GetComponent<TextMesh>().color = Color.cyan;
                if (prevLane == 1)
                {
                    atkNum -= playerDeckManager.GetComponent<importStatic>().atkLaneBuf;
                    atkValText.GetComponent<TextMesh>().text = atkNum.ToString();
                    atkValText.GetComponent<TextMesh>().color = Color.white;


                }
                else if (prevLane == 2)
                {
                    defNum -= playerDeckManager.GetComponent<importStatic>().defLaneBuf;
                    defValText.GetComponent<TextMesh>().text = defNum.ToString();
                    defValText.GetComponent<TextMesh>().color = Color.white;
                }

            }
        }
    }

    /// <summary>
    /// Refreshes an ally card from playerDeck[lanePos - 1]. It overwrites the three stats, swaps
    /// the animator controller of the existing sprite instead of creating a new one, and rewrites
    /// the texts. Because stats come straight from the deck, any lane buff added earlier drops out
    /// of the numbers while the text colours stay unchanged. It needs the objects Start creates,
    /// and names not listed here, including PRIEST, fall back to sprite 0.
    /// </summary>
    public void updateSprite() {
        int getSpriteIndex = 0;
        cardName = playerDeckManager.GetComponent<importStatic>().playerDeck[lanePos - 1].cardName;
        atkNum = playerDeckManager.GetComponent<importStatic>().playerDeck[lanePos - 1].atkVal;
        defNum = playerDeckManager.GetComponent<importStatic>().playerDeck[lanePos - 1].defVal;
        initNum = playerDeckManager.GetComponent<importStatic>().playerDeck[lanePos - 1].initVal;
        int firstAllySprite = 1;
        // These are indices into PlayerManager.spriteList: goblin is 0, the eight skeleton kinds
        // are 1 to 8 counted from firstAllySprite, and Hobgoblin to Shaman are 9 to 12. Names are
        // matched case-sensitively.
        if (cardName == "goblin")
        {
            getSpriteIndex = 0;
        }
        else if (cardName == "Hobgoblin")
        {
            getSpriteIndex = 9;
        }
        else if (cardName == "Hound")
        {
            getSpriteIndex = 10;
        }
        else if (cardName == "Troll")
        {
            getSpriteIndex = 11;
        }
        else if (cardName == "Shaman")
        {
            getSpriteIndex = 12;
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

        spriteImage.GetComponent<Animator>().runtimeAnimatorController = manager.GetComponent<PlayerManager>().spriteList[getSpriteIndex].GetComponent<Animator>().runtimeAnimatorController;
        // Re-parenting keeps the sprite and texts attached to the card when it moves.
        spriteImage.transform.parent = this.transform;

        cardValText.GetComponent<TextMesh>().text = cardName;
        cardValText.transform.parent = this.transform;
        defValText.GetComponent<TextMesh>().text = defNum.ToString();
        defValText.transform.parent = this.transform;
        atkValText.GetComponent<TextMesh>().text = atkNum.ToString();
        atkValText.transform.parent = this.transform;
        initValText.GetComponent<TextMesh>().text = initNum.ToString();
        initValText.transform.parent = this.transform;
    }
    
    // Start is called before the first frame update
    void Start()
    { 
        int getSpriteIndex = 0;
        
        // Boss stats are fixed and ignore lanePos. Other cards read slot lanePos - 1 of the player
        // or enemy deck, so lanePos must be at least 1.
        if(isBoss) {
            cardName = "PRIEST";
            atkNum = 2;
            defNum = 40;
            initNum = 3;
        }
        else if (isAlly)
        {
            cardName = playerDeckManager.GetComponent<importStatic>().playerDeck[lanePos - 1].cardName;
            atkNum = playerDeckManager.GetComponent<importStatic>().playerDeck[lanePos - 1].atkVal;
            defNum = playerDeckManager.GetComponent<importStatic>().playerDeck[lanePos - 1].defVal;
            initNum = playerDeckManager.GetComponent<importStatic>().playerDeck[lanePos - 1].initVal;
        }
        else
        {
            cardName = playerDeckManager.GetComponent<importStatic>().enemyDeck[lanePos - 1].cardName;
            atkNum = playerDeckManager.GetComponent<importStatic>().enemyDeck[lanePos - 1].atkVal;
            defNum = playerDeckManager.GetComponent<importStatic>().enemyDeck[lanePos - 1].defVal;
            initNum = playerDeckManager.GetComponent<importStatic>().enemyDeck[lanePos - 1].initVal;
        }
        int firstAllySprite = 1;
        // This is the same table as in updateSprite, with PRIEST added at 13 for the boss.
        if (cardName == "goblin")
        {
            getSpriteIndex = 0;
        }
        else if (cardName == "Hobgoblin")
        {
            getSpriteIndex = 9;
        }
        else if (cardName == "Hound")
        {
            getSpriteIndex = 10;
        }
        else if (cardName == "Troll")
        {
            getSpriteIndex = 11;
        }
        else if (cardName == "Shaman")
        {
            getSpriteIndex = 12;
        }
        else if (cardName == "PRIEST")
        {
            getSpriteIndex = 13;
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

        
        // The offsets place attack, defence and initiative left to right below the card and the
        // name above it; the boss layout spreads them further apart.
        if(!isBoss) {
            atkValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x - 0.65F, this.transform.position.y - 1, -2), Quaternion.identity);
            defValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x - 0.066F, this.transform.position.y - 1, -2), Quaternion.identity);
            initValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x + 0.473F, this.transform.position.y - 1, -2), Quaternion.identity);
            cardValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x + 0.025F, this.transform.position.y + 1.058F, -2), Quaternion.identity);
            spriteImage = Instantiate(manager.GetComponent<PlayerManager>().spriteList[getSpriteIndex], new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
            spriteImage.transform.parent = this.transform;
        }
        else {
            atkValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x - 1.1F, this.transform.position.y - 1.28F, -2), Quaternion.identity);
            defValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x - 0.07F, this.transform.position.y - 1.28F, -2), Quaternion.identity);
            initValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x + 0.8F, this.transform.position.y - 1.28F, -2), Quaternion.identity);
            cardValText = Instantiate(ValTextPrefab, new Vector3(this.transform.position.x + 0.003571425F, this.transform.position.y + 1.29F, -2), Quaternion.identity);
            spriteImage = Instantiate(manager.GetComponent<PlayerManager>().spriteList[getSpriteIndex], new Vector3(this.transform.position.x + 0.025F, this.transform.position.y, -2), Quaternion.identity);
            spriteImage.transform.parent = this.transform;
        }

        // Each text is parented to the card so it travels with it during BattleManager's attack
        // movement.
        cardValText.GetComponent<TextMesh>().text = cardName;
        cardValText.transform.parent = this.transform;
        defValText.GetComponent<TextMesh>().text = defNum.ToString();
        defValText.transform.parent = this.transform;
        atkValText.GetComponent<TextMesh>().text = atkNum.ToString();
        atkValText.transform.parent = this.transform;
        initValText.GetComponent<TextMesh>().text = initNum.ToString();
        initValText.transform.parent = this.transform;

        // Every card's Start copies the run's three lane buffs from PlayerManager.lanebuffs into
        // the shared importStatic, which updateLaneBuff reads later.
        playerDeckManager.GetComponent<importStatic>().atkLaneBuf = PlayerManager.lanebuffs[0]; //Set Lane Buffs
        playerDeckManager.GetComponent<importStatic>().defLaneBuf = PlayerManager.lanebuffs[1];
        playerDeckManager.GetComponent<importStatic>().initLaneBuf = PlayerManager.lanebuffs[2];
        // Only allies in battle get their lane's buff, and any lane other than 1 or 2 gets the
        // initiative buff. For example, lanebuffs {2, 1, 1} raise a lane-2 card's defence from 4
        // to 5, shown in cyan.
        if (inBattle && isAlly) { 
            if (lanePos == 1)
             {
                 atkNum += playerDeckManager.GetComponent<importStatic>().atkLaneBuf;
                 atkValText.GetComponent<TextMesh>().text = atkNum.ToString();
                 atkValText.GetComponent<TextMesh>().color = Color.cyan; 

             }
             else if (lanePos == 2)
             {
                 defNum += playerDeckManager.GetComponent<importStatic>().defLaneBuf;
                 defValText.GetComponent<TextMesh>().text = defNum.ToString();
                 defValText.GetComponent<TextMesh>().color = Color.cyan;

             }
             else 
             {
                 initNum += playerDeckManager.GetComponent<importStatic>().initLaneBuf;
                 initValText.GetComponent<TextMesh>().text = initNum.ToString();
                 initValText.GetComponent<TextMesh>().color = Color.cyan;

             }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Checks defNum directly, so a non-positive defence shows the tombstone even before
        // BattleManager sets isDead. While the condition holds, each frame destroys the current
        // spriteImage (the previous tombstone after the first frame), places a new tombstone and
        // sets the name text to DEAD.
        if (inBattle && defNum <= 0)
        {
            cardValText.GetComponent<TextMesh>().text = "DEAD";
            Destroy(spriteImage);
            spriteImage = Instantiate(manager.GetComponent<PlayerManager>().tombstone, new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
        }
    }
}
