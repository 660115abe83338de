/*
 * Checks looting and Merge: each drop is named for an enemy card's highest stat, Fuse needs both
 * an ally and a drop picked, and Skip and Merge both lead to the Menu one stage on. DropName reads
 * the GetDropData card name on the object named Drop plus the lane number.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LootTests
{
    static string DropName(int lane)
    {
        return Play.Get<GetDropData>("Drop" + lane).cardName;
    }

    [Fact]
    public void LootingNamesEachDropAndFusesTheSelectedPair()
    {
        Play.NewRun("looting");
        Play.Do("wait 0.2");
        Assert.Equal(new[] { "atk Increase", "def Increase", "init Increase" }, new[] { DropName(1), DropName(2), DropName(3) });
        // With only Ally2 picked, Fuse stays in looting; once Drop3 is picked as well, it opens
        // Merge holding Ally2's card and drop 3's card.
        Play.Do("click Fuse", "click Ally2");
        Assert.Equal("looting", Play.Scene);
        Play.Do("click Drop3", "click Fuse");
        Assert.Equal("Merge", Play.Scene);
        Assert.Equal(1, PlayerManager.lootAlly.lanePos);
        Assert.Equal("init Increase", PlayerManager.lootEnemy.cardName);
    }

    [Fact]
    public void TiedHighestStatsGiveEitherTiedDrop()
    {
        HashSet<string> seen = new HashSet<string>();
        for (int i = 0; i < 30; i++)
        {
            Play.NewRun();
            // The first card ties attack and initiative at 6, so over 30 runs both names are
            // expected for drop 1; the second card's highest stat is defence 5.
            PlayerManager.enemyDeck = Play.Deck(6, 3, 6, 3, 5, 2, 3, 5, 2);
            Play.Load("looting");
            Play.Do("wait 0.2");
            seen.Add(DropName(1));
            Assert.Equal("def Increase", DropName(2));
        }
        Assert.Equal(new HashSet<string> { "atk Increase", "init Increase" }, seen);
    }

    [Fact]
    public void SkipOpensTheMenuOneStageOn()
    {
        Play.NewRun("looting");
        Play.Do("click Skip");
        Assert.Equal("Menu", Play.Scene);
        Assert.Equal(1, PlayerManager.stage);
        Assert.Equal(1, EnemyManager.roomcount);
    }

    [Fact]
    public void MergeRaisesTheAllysStatShakesTheCameraThenOpensTheMenu()
    {
        Play.NewRun();
        // Defence is expected to rise by one to 2, and playerDeck index 2, the ally's lanePos,
        // changes.
        PlayerManager.lootAlly = new AllyCard("skeleton", 1, 1, 1) { lanePos = 2 };
        PlayerManager.lootEnemy = new AllyCard("def Increase", 3, 1, 1);
        Play.Load("Merge");
        LootAllyData ally = Play.Get<LootAllyData>("Ally");
        Play.Until(() => ally.defValText.GetComponent<TextMesh>().text == "2");
        Assert.Equal("skeleton 1/2/1", Play.Stats(PlayerManager.playerDeck[2]));
        Assert.NotEqual(new Vector3(0, 0, 0), Camera.main.transform.position);
        // Another 2.9 s still leaves Merge with one coroutine on Manager; the Menu follows within
        // 0.2 s.
        Play.Do("wait 2.9");
        Assert.Equal("Merge", Play.Scene);
        Assert.Equal(1, Play.Coroutines(Play.Get<GetMergeCards>("Manager")));
        Play.Until(() => Play.Scene == "Menu", 0.2f);
        Assert.Equal(1, PlayerManager.stage);
        Assert.Equal(1, EnemyManager.roomcount);
    }
}
