/*
 * Exercises the menu scenes and the run state they keep in static PlayerManager and EnemyManager
 * fields: main menu buttons, saving and loading, the quick-start buttons, deck selection, the
 * stage menu and its enemy deck choice, the boost, the lasting music object and the reset of deck
 * stats. Most tests start with Play.NewRun and then set only the fields they check.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuButtonsOpenTheirScenesShowTipsAndQuit()
    {
        Play.NewRun();
        Play.Do("click Play");
        Assert.Equal("Deck Select", Play.Scene);
        Play.Load("MainMenu");
        string said = Play.Do("click About", "click Twitter");
        Assert.Equal("About", Play.Scene);
        Assert.Contains("https://twitter.com/sample_artist", said);
        Play.Do("click Back");
        Assert.Equal("MainMenu", Play.Scene);
        Play.Do("click Tips");
        Assert.NotNull(GameObject.Find("Tips Panel"));
        Play.Do("click Tips");
        Assert.Null(GameObject.Find("Tips Panel"));
        Play.Do("click Quit");
        Assert.True(EngineLoop.quitRequested);
    }

    /// <summary>
    /// Sets the eight saved values: energy, loot, the three flags given one value, and the same
    /// buff in all three lanes.
    /// </summary>
    static void SetSaved(int energy, int loot, bool flags, int laneBuff)
    {
        PlayerManager.energy = energy;
        PlayerManager.loot = loot;
        PlayerManager.lane = PlayerManager.bones = PlayerManager.skull = flags;
        PlayerManager.lanebuffs = new[] { laneBuff, laneBuff, laneBuff };
    }

    /// <summary>
    /// Renders energy, loot, the three flags run together, then the buffs joined by commas, e.g. 7
    /// 20 TrueTrueTrue 2,2,2.
    /// </summary>
    static string Saved()
    {
        return PlayerManager.energy + " " + PlayerManager.loot + " " + PlayerManager.lane + PlayerManager.bones + PlayerManager.skull + " " + string.Join(",", PlayerManager.lanebuffs);
    }

    [Fact]
    public void SaveWritesEightValuesThatLoadRestores()
    {
        Play.NewRun();
        SetSaved(7, 20, true, 2);
        Play.Do("click Save");
        // Energy, loot, three flags and three lane buffs make the eight pieces between
        // #SAVE-VALUE# markers.
        Assert.Equal(8, File.ReadAllText(Application.persistentDataPath + "/save.txt").Split("#SAVE-VALUE#").Length);
        SetSaved(0, 10, false, 1);
        Play.Do("click Load");
        Assert.Equal("7 20 TrueTrueTrue 2,2,2", Saved());
    }

    [Fact]
    public void LoadWithNoSaveOrABadFileChangesNothing()
    {
        Play.NewRun();
        string path = Application.persistentDataPath + "/save.txt";
        File.Delete(path);
        SetSaved(3, 10, false, 1);
        Assert.Contains("No save", Play.Do("click Load"));
        // A file of only three values must also leave the state set by SetSaved untouched.
        File.WriteAllText(path, "9#SAVE-VALUE#20#SAVE-VALUE#True");
        Play.Do("click Load");
        File.Delete(path);
        Assert.Equal("3 10 FalseFalseFalse 1,1,1", Saved());
    }

    [Fact]
    public void QuickBattleAndQuickLootAddStartGanesDecks()
    {
        Play.NewRun();
        Play.Do("click Quick Battle");
        Assert.Equal("Battle", Play.Scene);
        // Both quick buttons give the same player deck but different enemy decks: goblin2 for
        // Battle and goblin3 for looting.
        Assert.Equal("skeleton 5/3/7", Play.Stats(PlayerManager.playerDeck[5]));
        Assert.Equal("goblin2 3/3/7", Play.Stats(PlayerManager.enemyDeck[5]));
        Play.NewRun();
        Play.Do("click Quick Loot");
        Assert.Equal("looting", Play.Scene);
        Assert.Equal("skeleton 5/3/7", Play.Stats(PlayerManager.playerDeck[5]));
        Assert.Equal("goblin3 3/3/7", Play.Stats(PlayerManager.enemyDeck[5]));
    }

    [Fact]
    public void DeckSelectPutsAFreshCopyOfTheChoiceInTheSelectedLane()
    {
        Play.NewRun("Deck Select");
        string shown = Play.Do("wait 0.2", "show");
        Assert.Contains("Lane2: skeleton 1 1 1 [skeleton]", shown);
        Assert.Contains("Choice7: skull 3 2 3 [skull]", shown);
        // With no lane picked, the choice changes nothing; after Lane2 is clicked it goes to
        // playerDeck index 1, as a separate object from the choice.
        Play.Do("click skelesword");
        Assert.Equal("skeleton 1/1/1", Play.Stats(PlayerManager.playerDeck[1]));
        Play.Do("click Lane2", "click skelesword");
        Assert.Equal("skelesword 2/1/2", Play.Stats(PlayerManager.playerDeck[1]));
        Assert.NotSame(PlayerManager.playerchoice[1], PlayerManager.playerDeck[1]);
        Assert.Contains("Lane2: skelesword 2 1 2 [skelesword]", Play.Do("show"));
        // The skull choice stays disabled until PlayerManager.skull is true, and it is checked
        // again when the scene loads.
        Assert.False(Play.Get<Button>("skull").interactable);
        Play.Do("click Continue");
        Assert.Equal("Menu", Play.Scene);
        PlayerManager.skull = true;
        Play.Load("Deck Select");
        Assert.True(Play.Get<Button>("skull").interactable);
        Play.Do("click Back");
        Assert.Equal("MainMenu", Play.Scene);
    }

    [Fact]
    public void MenuShowsTheStageAndItsBarsAndBattlePicksADeckByRoomcount()
    {
        Play.NewRun();
        PlayerManager.stage = EnemyManager.roomcount = 3;
        Play.Load("Menu");
        Assert.Contains("Stage: 3", Play.Do("show"));
        // One Green(Clone) root object is expected per stage, so stage 3 shows three.
        Assert.Equal(3, SceneManager.GetActiveScene().GetRootGameObjects().Count(o => o.name == "Green(Clone)"));
        Play.Do("click Battle");
        Assert.Equal("Battle", Play.Scene);
        // At room count 3 the deck is expected among EnemyDeckslvl1 entries 3 to 5. Contains
        // compares these lists by reference, so it must be one of those lists and not a copy.
        Assert.Contains(PlayerManager.enemyDeck, EnemyManager.EnemyDeckslvl1.GetRange(3, 3));
    }

    [Fact]
    public void EnemyDecksComeFromARangeThatFollowsRoomcount()
    {
        for (int room = 0; room <= 9; room++)
        {
            EnemyManager.roomcount = room;
            // The window starts at the room count up to room 5 and at room count minus 3 from room
            // 6 on, e.g. room 7 covers entries 4 to 6 and room 9 entries 6 to 8. 200 draws should
            // hit all three entries and no others.
            int first = room < 6 ? room : room - 3;
            bool[] seen = new bool[9];
            for (int draw = 0; draw < 200; draw++)
            {
                EnemyManager.enemyDecklvl1();
                seen[EnemyManager.EnemyDeckslvl1.IndexOf(PlayerManager.enemyDeck)] = true;
            }
            Assert.Equal(Enumerable.Range(0, 9).Select(i => i >= first && i < first + 3), seen);
        }
    }

    [Fact]
    public void AtStageTenTheMenuHidesTheShopsAndBattleOpensTheBoss()
    {
        Play.NewRun();
        PlayerManager.stage = 10;
        Play.Load("Menu");
        Assert.Null(GameObject.Find("Altar"));
        Assert.Null(GameObject.Find("Shop"));
        Assert.Null(GameObject.Find("Buffs"));
        Play.Do("click Battle");
        Assert.Equal("boss", Play.Scene);
    }

    [Fact]
    public void BoostAddsTenAttackToTheDeckOnce()
    {
        Play.NewRun("Menu");
        // The second click is expected to report no Boost here, and every card ends at attack 11.
        Assert.Contains("no Boost here", Play.Do("click Boost", "click Boost"));
        Assert.All(PlayerManager.playerDeck, card => Assert.Equal(11, card.atkVal));
    }

    [Fact]
    public void OneMusicObjectLastsAndTheScenesStopAndStartIt()
    {
        Play.NewRun();
        // The same Music object is expected after two scene loads, with no second copy; Battle and
        // boss stop its sound, and GameOver and Menu start it again.
        GameObject music = GameObject.FindGameObjectWithTag("Music");
        Play.Load("About");
        Play.Load("MainMenu");
        Assert.Equal(new[] { music }, GameObject.FindGameObjectsWithTag("Music"));
        AudioSource sound = music.GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        Play.Load("Battle");
        Assert.False(sound.isPlaying);
        Play.Load("GameOver");
        Assert.True(sound.isPlaying);
        Play.Load("boss");
        Assert.False(sound.isPlaying);
        Play.Load("Menu");
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void MainMenuPutsTheDecksStatsBackToTheirChoices()
    {
        Play.NewRun();
        // Loading MainMenu is expected to reset each card's stats by name to its Deck Select
        // choice: skelesword 2/1/2, skull 3/2/3, skeleton 1/1/1.
        PlayerManager.playerDeck = new List<AllyCard> { new AllyCard("skelesword", 9, 9, 9), new AllyCard("skull", 1, 1, 1), new AllyCard("skeleton", 5, 5, 5) };
        Play.Load("MainMenu");
        Assert.Equal(new[] { "skelesword 2/1/2", "skull 3/2/3", "skeleton 1/1/1" }, PlayerManager.playerDeck.ConvertAll(Play.Stats));
    }
}
