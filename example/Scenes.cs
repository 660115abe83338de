// The host's scenes: each scene that the scripts load, holding only the objects that the scripts
// look up, wired as the Unity scenes wire them. Prefabs and art are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register makes the shared placeholders once and records a builder for each scene name;
/// EngineLoop.Load later destroys the old scene's objects and calls the builder, so each builder
/// makes a whole fresh set of objects on every load. Register must run before the first load, since
/// every builder reads the placeholder fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// spriteList order, as CardData, CardDataSelect and LootAllyData index it.
    /// </summary>
    static readonly string[] spriteNames = { "goblin", "skeleton", "skelesword", "skeleshield", "skelestaff", "skull", "skeledog", "skelebear", "skelebird", "Hobgoblin", "Hound", "Troll", "Shaman", "PRIEST" };
    /// <summary>
    /// X of lanes 1 to 3, read as laneX[lane - 1], so lane 2 sits at x 1.5.
    /// </summary>
    static readonly float[] laneX = { -1.5f, 1.5f, 4.5f };
    /// <summary>
    /// Rows outside battle: allies below the middle, drops above it.
    /// </summary>
    const float allyY = -1.997992f;
    const float enemyY = 1.997429f;
    /// <summary>
    /// Placeholders filled by Register and handed to every scene's components.
    /// </summary>
    static GameObject valText;
    static GameObject bonesText;
    static GameObject energyText;
    static GameObject[] sprites;
    static GameObject[] drops;
    static GameObject tombstone;
    static GameObject bonesIcon;
    static GameObject energyIcon;
    static GameObject green;

    public static void Register()
    {
        valText = TextPrefab("Text");
        bonesText = TextPrefab("Bones");
        energyText = TextPrefab("Energy");
        // Array.ConvertAll keeps spriteNames order, so sprites[i] is the picture for index i.
        sprites = Array.ConvertAll(spriteNames, Sprite);
        // Drop pictures in atk, def, init order.
        drops = new[] { Sprite("atk Increase"), Sprite("def Increase"), Sprite("init Increase") };
        tombstone = Sprite("tombstone");
        bonesIcon = Sprite("bones");
        energyIcon = Sprite("energy");
        green = Sprite("Green");
        // Build indexes follow this order, MainMenu 0 through YouWin 12; GameOver and YouWin share
        // the End builder but keep separate names and indexes.
        EngineLoop.RegisterScene("MainMenu", MainMenu);
        EngineLoop.RegisterScene("About", About);
        EngineLoop.RegisterScene("Deck Select", DeckSelect);
        EngineLoop.RegisterScene("Menu", Menu);
        // Battle and boss share Fight; the flag picks the manager type and the enemy row.
        EngineLoop.RegisterScene("Battle", () => Fight(false));
        EngineLoop.RegisterScene("boss", () => Fight(true));
        EngineLoop.RegisterScene("looting", Looting);
        EngineLoop.RegisterScene("Merge", Merge);
        EngineLoop.RegisterScene("Shop", Shop);
        EngineLoop.RegisterScene("buffs", Buffs);
        EngineLoop.RegisterScene("Tribute", Tribute);
        EngineLoop.RegisterScene("GameOver", End);
        EngineLoop.RegisterScene("YouWin", End);
    }

    static GameObject TextPrefab(string name)
    {
        GameObject prefab = EngineLoop.Prefab(name);
        prefab.AddComponent<TextMesh>();
        return prefab;
    }

    /// <summary>
    /// A blank picture whose animator controller is named after its card.
    /// </summary>
    static GameObject Sprite(string name)
    {
        GameObject prefab = EngineLoop.Prefab(name);
        // Show prints this controller name in brackets for each Animator child, which is how
        // pictures appear in its output.
        prefab.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { name = name };
        return prefab;
    }

    static GameObject Place(string name, float x, float y)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, 0);
        return placed;
    }

    static GameObject Child(GameObject parent, string name, float y)
    {
        // The child's position is the parent's current one plus y, so a Label child at 0.3 under
        // an item at (1.5, 2) lands at (1.5, 2.3).
        GameObject child = Place(name, parent.transform.position.x, parent.transform.position.y + y);
        child.transform.parent = parent.transform;
        return child;
    }

    static GameObject Button(string name, params Action[] handlers)
    {
        GameObject placed = new GameObject(name);
        Button button = placed.AddComponent<Button>();
        // Handlers are added in the order given, as with Boost's incAtk then disableOnClick; a
        // button with none, like Fight's Battle button, gets its listener later. With no text of
        // its own, Show lists it by name alone.
        foreach (Action handler in handlers)
        {
            button.onClick.AddListener(handler);
        }
        return placed;
    }

    static GameObject Speech(string name, float y)
    {
        // A TextMesh line at x 0 for a manager to fill; while its text is empty Show prints only
        // its name.
        GameObject speech = Place(name, 0, y);
        speech.AddComponent<TextMesh>();
        return speech;
    }

    /// <summary>
    /// The Manager is created first, so its Start runs first; then the Main Camera.
    /// </summary>
    static GameObject Manager()
    {
        // Every builder calls this first, so each scene has its own Manager carrying the sprite,
        // drop and tombstone placeholders.
        GameObject manager = new GameObject("Manager");
        PlayerManager player = manager.AddComponent<PlayerManager>();
        player.spriteList = sprites;
        player.dropList = drops;
        player.tombstone = tombstone;
        manager.AddComponent<importStatic>();
        GameObject camera = Place("Main Camera", 0, 0);
        // The MainCamera tag is what Camera.main looks up, so Fight and Merge find this camera.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return manager;
    }

    static statChangers Stats(GameObject manager, bool gold, bool energy)
    {
        // Fills a statChangers with the two flags and the shared bones and energy placeholders;
        // Menu sets both flags, Shop only gold, Buffs only energy, the rest neither.
        statChangers stats = manager.AddComponent<statChangers>();
        stats.enableGold = gold;
        stats.enableEnergy = energy;
        stats.bones = bonesIcon;
        stats.valtext = bonesText;
        stats.necro = energyIcon;
        stats.necroText = energyText;
        return stats;
    }

    static CardData Card(string name, GameObject manager, int lane, float y, bool ally)
    {
        // lane must be 1 to 3, since it indexes laneX; manager and playerDeckManager are both the
        // scene's Manager.
        CardData card = Place(name, laneX[lane - 1], y).AddComponent<CardData>();
        card.lanePos = lane;
        card.isAlly = ally;
        card.manager = manager;
        card.playerDeckManager = manager;
        card.ValTextPrefab = valText;
        return card;
    }

    /// <summary>
    /// The three ally cards of a scene outside battle, selected by a click that moves marker.
    /// </summary>
    static GameObject[] Allies(string name, GameObject manager, GameObject marker)
    {
        GameObject[] cards = new GameObject[3];
        for (int lane = 1; lane <= 3; lane++)
        {
            // Cards are named name plus lane, such as Lane1 to Lane3, and a null marker, as in
            // Tribute, leaves them without DragObjectAlly.
            cards[lane - 1] = Card(name + lane, manager, lane, allyY, true).gameObject;
            if (marker != null)
            {
                DragObjectAlly select = cards[lane - 1].AddComponent<DragObjectAlly>();
                select.allySquare = marker;
                select.manager = manager;
            }
        }
        return cards;
    }

    static void MainMenu()
    {
        GameObject manager = Manager();
        GameObject music = new GameObject("Music");
        music.tag = "Music";
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicClass>();
        statChangers stats = Stats(manager, false, false);
        NewLoadButtons saves = manager.AddComponent<NewLoadButtons>();
        StartGane quick = manager.AddComponent<StartGane>();
        tipmanager tips = manager.AddComponent<tipmanager>();
        manager.AddComponent<resetDeck>();
        Button("Play", stats.goToDeck);
        Button("About", stats.goToAbout);
        Button("Tips", tips.tipSet);
        Button("Save", saves.Save);
        Button("Load", saves.Load);
        Button("Quick Battle", quick.addCardgoTooBattle);
        Button("Quick Loot", quick.addCardgoTooLoot);
        Button("Quit", stats.quitGame);
        // The tips panel is built after the buttons and then switched off; as an inactive root,
        // Show leaves it and its Tip child out and Click can't reach them.
        tips.Tips = Place("Tips Panel", 0, 0);
        Child(tips.Tips, "Tip", 0).AddComponent<Text>();
        tips.Tips.SetActive(false);
    }

    static void About()
    {
        linksbutton links = Manager().AddComponent<linksbutton>();
        Button("Twitter", links.sendTwitter);
        Button("Back", links.leaveDeck);
    }

    static void DeckSelect()
    {
        GameObject manager = Manager();
        SelectManager select = manager.AddComponent<SelectManager>();
        LootManager loot = manager.AddComponent<LootManager>();
        statChangers stats = Stats(manager, false, false);
        // SelectManager and LootManager hold the same array of three lane cards.
        select.playerCards = loot.allyCard = Allies("Lane", manager, Place("Marker", 0, 200));
        select.selectCards = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // Eight choices across the top at x = -7 + 2i, from -7 to 7; their lanePos runs 0 to
            // 7, unlike the 1-to-3 lanes of Card.
            CardDataSelect choice = Place("Choice" + i, -7 + 2 * i, 3).AddComponent<CardDataSelect>();
            choice.lanePos = i;
            choice.manager = manager;
            choice.playerDeckManager = manager;
            choice.ValTextPrefab = valText;
            select.selectCards[i] = choice.gameObject;
            // Each button is named from PlayerManager.playerchoice at build time, so it must hold
            // at least eight cards when this scene loads; all share OnSelect and differ only in
            // their shopButton lane.
            GameObject button = Button(PlayerManager.playerchoice[i].cardName, select.OnSelect);
            button.AddComponent<shopButton>().lane = i;
            // The last of the eight also becomes skullbutton.
            if (i == 7)
            {
                select.skullbutton = button.GetComponent<Button>();
            }
        }
        Button("Continue", stats.goToMenu);
        Button("Back", stats.leaveDeck);
    }

    static void Menu()
    {
        GameObject manager = Manager();
        statChangers stats = Stats(manager, true, true);
        bossdetect boss = manager.AddComponent<bossdetect>();
        BarManager bar = manager.AddComponent<BarManager>();
        bar.Green = green;
        bar.manager = manager;
        GameObject stage = Place("Stage", 0, 4);
        stage.AddComponent<Text>();
        // updateStage is pointed at its own object, the one carrying the Text.
        stage.AddComponent<updateStage>().text = stage;
        Button("Battle", stats.changeScene);
        // The Altar, Shop and Buffs buttons are handed to bossdetect as one array; Battle, Boost
        // and Main Menu are not in it.
        boss.buttons = new[] { Button("Altar", stats.changeAltar), Button("Shop", stats.changeShop), Button("Buffs", stats.goToBuffs) };
        Button("Boost", stats.incAtk, stats.disableOnClick);
        Button("Main Menu", stats.goToMainMenu);
    }

    /// <summary>
    /// Battle and boss: allies slide in from below, enemies or the boss from above.
    /// </summary>
    static void Fight(bool boss)
    {
        GameObject manager = Manager();
        // Camera.main finds the camera that Manager just made.
        Camera camera = Camera.main;
        camera.gameObject.AddComponent<ShakeBehavior2>();
        ParticleSystem spark = Place("Spark", 0, 0).AddComponent<ParticleSystem>();
        // Five sources on the Manager, later given in order to audioData, audioData2, background,
        // lose and win.
        AudioSource[] sounds = new AudioSource[5];
        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i] = manager.AddComponent<AudioSource>();
        }
        List<GameObject> cards = new List<GameObject>();
        for (int lane = 1; lane <= 3; lane++)
        {
            // Allies start at y -6, below the allyY row used outside battle, and enemies at y 6.
            CardData ally = Card("Ally" + lane, manager, lane, -6, true);
            ally.inBattle = true;
            ally.gameObject.AddComponent<DragObject>().enemyManager = manager;
            ally.gameObject.AddComponent<moveCard>().cardType = "ally";
            cards.Add(ally.gameObject);
        }
        // A normal fight fills lanes 1 to 3 with Enemy1 to Enemy3; a boss fight makes one Boss in
        // lane 2, so prefab holds six cards or four, allies first.
        for (int lane = boss ? 2 : 1; lane <= (boss ? 2 : 3); lane++)
        {
            CardData enemy = Card(boss ? "Boss" : "Enemy" + lane, manager, lane, 6, false);
            enemy.inBattle = true;
            enemy.isBoss = boss;
            enemy.gameObject.AddComponent<moveCard>().cardType = "enemy";
            cards.Add(enemy.gameObject);
        }
        // The Battle button starts with no listener; each branch adds its own manager's
        // enableBattleMode.
        GameObject battle = Button("Battle");
        if (boss)
        {
            bossManager fight = manager.AddComponent<bossManager>();
            fight.prefab = cards.ToArray();
            fight.camera = camera;
            fight.spark = spark;
            (fight.audioData, fight.audioData2, fight.background, fight.lose, fight.win) = (sounds[0], sounds[1], sounds[2], sounds[3], sounds[4]);
            fight.battleButton = battle;
            battle.GetComponent<Button>().onClick.AddListener(fight.enableBattleMode);
        }
        else
        {
            BattleManager fight = manager.AddComponent<BattleManager>();
            fight.prefab = cards.ToArray();
            fight.camera = camera;
            fight.spark = spark;
            (fight.audioData, fight.audioData2, fight.background, fight.lose, fight.win) = (sounds[0], sounds[1], sounds[2], sounds[3], sounds[4]);
            fight.battleButton = battle;
            battle.GetComponent<Button>().onClick.AddListener(fight.enableBattleMode);
        }
    }

    static void Looting()
    {
        GameObject manager = Manager();
        LootManager loot = manager.AddComponent<LootManager>();
        manager.AddComponent<temp>();
        statChangers stats = Stats(manager, false, false);
        // Allies get AllyMarker and the three drops share DropMarker, so the two rows use separate
        // markers.
        loot.allyCard = Allies("Ally", manager, Place("AllyMarker", 0, 200));
        GameObject dropMarker = Place("DropMarker", 0, 200);
        loot.enemyCards = new GameObject[3];
        for (int lane = 1; lane <= 3; lane++)
        {
            // Drops sit in the enemy row at the lane x values, with lanePos 1 to 3.
            GetDropData drop = Place("Drop" + lane, laneX[lane - 1], enemyY).AddComponent<GetDropData>();
            drop.lanePos = lane;
            drop.playerDeckManager = manager;
            drop.ValTextPrefab = valText;
            Drag_Object_Enemy select = drop.gameObject.AddComponent<Drag_Object_Enemy>();
            select.allySquare = dropMarker;
            select.manager = manager;
            loot.enemyCards[lane - 1] = drop.gameObject;
        }
        Button("Fuse", loot.fuseCards);
        Button("Skip", stats.changeMenu);
    }

    static void Merge()
    {
        GameObject manager = Manager();
        Camera camera = Camera.main;
        camera.gameObject.AddComponent<ShakeBehavior2>();
        GetMergeCards merge = manager.AddComponent<GetMergeCards>();
        merge.camera = camera;
        merge.spark = Place("Spark", 0, 0).AddComponent<ParticleSystem>();
        // Ally at x 4.5 and drop at x -1.5, the x values of lanes 3 and 1, both at y 0.
        LootAllyData ally = Place("Ally", 4.5f, 0).AddComponent<LootAllyData>();
        ally.manager = manager;
        ally.ValTextPrefab = valText;
        LootDataEnemy drop = Place("Drop", -1.5f, 0).AddComponent<LootDataEnemy>();
        drop.manager = manager;
        drop.ValTextPrefab = valText;
        merge.allyObject = ally.gameObject;
        merge.enemyObject = drop.gameObject;
    }

    /// <summary>
    /// A shop item: a button with a UI Text child for its name and a TextMesh child for its price.
    /// </summary>
    static GameObject Item<T>(string name, float x, Action handler) where T : Component, new()
    {
        GameObject item = Button(name, handler);
        // The item is placed at (x, 2) before its children, since Child offsets from the parent's
        // current position: Label lands at y 2.3 and Price at y 1.7.
        item.transform.position = new Vector3(x, 2, 0);
        item.AddComponent<T>();
        Child(item, "Label", 0.3f).AddComponent<Text>();
        Child(item, "Price", -0.3f).AddComponent<TextMesh>();
        return item;
    }

    static void Shop()
    {
        GameObject manager = Manager();
        ShopManager shop = manager.AddComponent<ShopManager>();
        Stats(manager, true, false);
        LootManager loot = manager.AddComponent<LootManager>();
        // ShopManager and LootManager share the one array of three cards.
        shop.cardList = loot.allyCard = Allies("Card", manager, Place("Marker", 0, 200));
        shop.buttons = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Items are Item1 to Item3 in lane x order, all calling shopClick.
            shop.buttons[i] = Item<shopButton>("Item" + (i + 1), laneX[i], shop.shopClick);
        }
        shop.speechBubble = Speech("Speech", 4);
        Button("Leave", shop.returnFromShop);
    }

    static void Buffs()
    {
        GameObject manager = Manager();
        buffmanager buffs = manager.AddComponent<buffmanager>();
        Stats(manager, false, true);
        buffs.buttons = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Buff1 to Buff3 use the same layout as the shop items, all calling shopClick.
            buffs.buttons[i] = Item<buffbutton>("Buff" + (i + 1), laneX[i], buffs.shopClick);
        }
        Button("Back", buffs.returnFromShop);
    }

    static void Tribute()
    {
        GameObject manager = Manager();
        TributeManager altar = manager.AddComponent<TributeManager>();
        // No marker, so the altar's cards carry no DragObjectAlly.
        altar.cardList = Allies("Card", manager, null);
        altar.buttons = new GameObject[3];
        for (int lane = 1; lane <= 3; lane++)
        {
            altar.buttons[lane - 1] = Button("Lane" + lane, altar.onClick);
            // tributeButton lanes are 1 to 3, matching Card lanes rather than the 0-based choice
            // lanes of Deck Select.
            altar.buttons[lane - 1].AddComponent<tributeButton>().lane = lane;
        }
        altar.leaveButton = Button("Leave", altar.returnFromAltar);
        // Created inactive: Click ignores it and Show omits it until something activates it.
        altar.leaveButton.SetActive(false);
        altar.speechText = Speech("Speech", 4);
        altar.speechText2 = Speech("Speech2", 3);
    }

    /// <summary>
    /// GameOver and YouWin.
    /// </summary>
    static void End()
    {
        GameObject manager = Manager();
        manager.AddComponent<temp>();
        // GameOver and YouWin offer only this button, wired to statChangers.goToMainMenu with both
        // flags off.
        Button("Main Menu", Stats(manager, false, false).goToMainMenu);
    }
}
