/*
 * Runs the Battle and boss scenes through the Play helper: each test sets decks for a fresh run,
 * issues wait, click and drag commands, and checks lanes, shown stats, text colours, defence and
 * the scene that follows. A deck is nine numbers, three stats per card, and the allies shown carry
 * one extra point from their lane: attack in lane 1, defence in lane 2, initiative in lane 3.
 */
using UnityEngine;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// The decks are set between NewRun and Load, so the scene is built with these decks.
    /// </summary>
    static void NewBattle(string scene, int[] allies, int[] enemies)
    {
        Play.NewRun();
        PlayerManager.playerDeck = Play.Deck(allies);
        PlayerManager.enemyDeck = Play.Deck(enemies);
        Play.Load(scene);
    }

    [Fact]
    public void CardsSlideInAndADragSwapsTwoAlliesWithTheirLaneBonuses()
    {
        NewBattle("Battle", new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }, new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 });
        Play.Do("wait 1");
        Assert.InRange(Play.Card("Ally1").transform.position.y, -2f, -1.8f);
        Assert.InRange(Play.Card("Enemy1").transform.position.y, 1.8f, 2f);
        Assert.Equal("skeleton 2 1 1", Play.Shown("Ally1"));
        Assert.Equal(Color.cyan, Play.Card("Ally1").atkValText.GetComponent<TextMesh>().color);
        // Lanes sit at x -1.5, 1.5 and 4.5, so Ally2 dropped at 1.5 stays in its own lane and its
        // stats are unchanged.
        Play.Do("drag Ally2 1.5");
        Assert.Equal("skeleton 1 2 1", Play.Shown("Ally2"));
        // On lane 3, Ally1 swaps with Ally3 and each takes the bonus of its new lane: Ally1
        // becomes 1 1 2 with cyan initiative, and Ally3 becomes 2 1 1.
        Play.Do("drag Ally1 4.5");
        Assert.Equal(3, Play.Card("Ally1").lanePos);
        Assert.Equal(1, Play.Card("Ally3").lanePos);
        Assert.Equal(-1.5f, Play.Card("Ally3").transform.position.x);
        Assert.Equal("skeleton 1 1 2", Play.Shown("Ally1"));
        Assert.Equal(Color.white, Play.Card("Ally1").atkValText.GetComponent<TextMesh>().color);
        Assert.Equal(Color.cyan, Play.Card("Ally1").initValText.GetComponent<TextMesh>().color);
        Assert.Equal("skeleton 2 1 1", Play.Shown("Ally3"));
    }

    [Fact]
    public void BattleWaitsOneSecondThenAttacksInInitiativeOrder()
    {
        // With lane bonuses the allies are 4/1/1, 3/2/1 and 3/1/7.
        NewBattle("Battle", new[] { 3, 1, 1, 3, 1, 1, 3, 1, 6 }, new[] { 1, 3, 4, 1, 3, 2, 1, 3, 8 });
        // The first click comes before the one-second slide-in ends and is expected to leave the
        // Battle button; the next click removes it.
        Play.Do("click Battle", "wait 1");
        Assert.NotNull(GameObject.Find("Battle"));
        Play.Do("click Battle");
        Assert.Null(GameObject.Find("Battle"));
        CardData[] allies = { Play.Card("Ally1"), Play.Card("Ally2"), Play.Card("Ally3") };
        CardData[] enemies = { Play.Card("Enemy1"), Play.Card("Enemy2"), Play.Card("Enemy3") };
        // Initiatives are 1, 1, 7 for the allies and 4, 2, 8 for the enemies. Enemy3 kills Ally3
        // first, then Enemy1 kills Ally1, and Enemy2 takes one defence from Ally2, whose attack of
        // 3 then takes Enemy2 from 3 to 0.
        Play.Until(() => allies[2].defNum < 1);
        Assert.Equal(new[] { 1, 2 }, new[] { allies[0].defNum, allies[1].defNum });
        Play.Do("wait 0.1");
        Assert.Equal("DEAD", allies[2].cardValText.GetComponent<TextMesh>().text);
        Play.Until(() => allies[0].defNum < 1);
        Assert.Equal(2, allies[1].defNum);
        Play.Until(() => allies[1].defNum < 2);
        Assert.Equal(3, enemies[1].defNum);
        Play.Until(() => enemies[1].defNum < 3);
        Assert.Equal(0, enemies[1].defNum);
        Assert.Equal(1, allies[1].defNum);
        Assert.Equal(new[] { 3, 3 }, new[] { enemies[0].defNum, enemies[2].defNum });
        Play.Until(() => Play.Scene == "GameOver");
    }

    [Fact]
    public void AllyDragIsRefusedOnceTheRoundRuns()
    {
        NewBattle("Battle", new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }, new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 });
        // The drag follows the Battle click, so Ally1 and Ally3 are expected to keep lanes 1 and
        // 3.
        Play.Do("wait 1", "click Battle", "drag Ally1 4.5");
        Assert.Equal(1, Play.Card("Ally1").lanePos);
        Assert.Equal(3, Play.Card("Ally3").lanePos);
    }

    [Fact]
    public void WinningAddsEnergyAndLootToBonesAndOpensLooting()
    {
        NewBattle("Battle", new[] { 9, 9, 9, 9, 9, 9, 9, 9, 9 }, new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 });
        // Gold set to 4 is expected at 14 after the win, a gain of 10.
        PlayerManager.Gold = 4;
        Play.Do("wait 1", "click Battle");
        Play.Until(() => Play.Scene == "looting");
        Assert.Equal(5, PlayerManager.energy);
        Assert.Equal(14, PlayerManager.Gold);
    }

    [Fact]
    public void LosingOpensGameOverWithTheRunReset()
    {
        NewBattle("Battle", new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }, new[] { 9, 9, 9, 9, 9, 9, 9, 9, 9 });
        // Non-zero stage, room count and Gold show that the loss puts all three back to 0.
        PlayerManager.stage = EnemyManager.roomcount = 4;
        PlayerManager.Gold = 8;
        Play.Do("wait 1", "click Battle");
        Play.Until(() => Play.Scene == "GameOver");
        Assert.Equal(new[] { 0, 0, 0 }, new[] { PlayerManager.stage, EnemyManager.roomcount, PlayerManager.Gold });
    }

    [Fact]
    public void ThePriestIsBeatenByStrongAlliesAndBeatsWeakOnes()
    {
        // After two seconds the boss is expected to show 2 attack, 40 defence and 3 initiative.
        NewBattle("boss", new[] { 9, 9, 9, 9, 9, 9, 9, 9, 9 }, new int[0]);
        Play.Do("wait 2");
        Assert.Equal("PRIEST 2 40 3", Play.Shown("Boss"));
        Play.Do("click Battle");
        Play.Until(() => Play.Scene == "YouWin");
        NewBattle("boss", new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }, new int[0]);
        PlayerManager.stage = 10;
        Play.Do("wait 2", "click Battle");
        Play.Until(() => Play.Scene == "GameOver");
        Assert.Equal(0, PlayerManager.stage);
    }

    [Fact]
    public void ThePriestStealsFromItsTargetsHighestStatThenMovesDownALane()
    {
        // With lane bonuses the allies are 2/1/1, 1/6/4 and 1/1/2; the order is Ally2, Boss, Ally3, Ally1.
        NewBattle("boss", new[] { 1, 1, 1, 1, 5, 4, 1, 1, 1 }, new int[0]);
        // Ally2 acts first: the boss loses 1 to Ally2's attack and takes 2 from Ally2's highest
        // stat, defence 6. It then gains one attack from Ally1 and one initiative from Ally3, and
        // its lane goes 1, 3, 2, so moving down from lane 1 wraps to lane 3.
        CardData boss = Play.Card("Boss");
        CardData[] allies = { Play.Card("Ally1"), Play.Card("Ally2"), Play.Card("Ally3") };
        Play.Do("wait 2", "click Battle");
        Play.Until(() => allies[1].defNum < 6);
        Assert.Equal(4, allies[1].defNum);
        Assert.Equal(40 - 1 + 2, boss.defNum);
        Assert.Equal(1, boss.lanePos);
        Play.Until(() => allies[0].isDead);
        Assert.Equal(3, boss.atkNum);
        Assert.Equal(3, boss.lanePos);
        Play.Until(() => allies[2].isDead);
        Assert.Equal(4, boss.initNum);
        Assert.Equal(2, boss.lanePos);
    }
}
