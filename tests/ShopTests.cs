/*
 * Drives the shop, buff and tribute scenes through Play from a fresh run, where each of the
 * player's three cards is a 1/1/1 skeleton, then checks run state, on-screen labels and which
 * buttons remain. Shop upgrades cost bones held in PlayerManager.Gold, and buffs cost energy.
 * Tributes change one stat at random, so the tribute tests accept either outcome and check that it
 * matches the speech labels.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static string Said(string name)
    {
        return Play.Get<TextMesh>(name).text;
    }

    /// <summary>
    /// A card from the fresh deck sums to 3, so any other total shows that a stat changed.
    /// </summary>
    static int Sum(AllyCard card)
    {
        return card.atkVal + card.defVal + card.initVal;
    }

    [Fact]
    public void TheShopSellsAStatToTheSelectedCardForBones()
    {
        Play.NewRun();
        PlayerManager.Gold = 20;
        Play.Load("Shop");
        string shown = Play.Do("show");
        Assert.Contains("ATK Increase: ATK Increase 10", shown);
        Assert.Contains("DEF Increase: DEF Increase 15", shown);
        Assert.Contains("INIT Increase: INIT Increase 5", shown);
        Assert.Contains("Bones(Clone): 20", shown);
        // The card is selected first, and the purchase goes to that card, index 1 in playerDeck.
        // ATK costs 10, leaving 20 - 10 = 10.
        Play.Do("click Card2", "click ATK Increase");
        Assert.Equal(10, PlayerManager.Gold);
        Assert.Equal("Thank You", Said("Speech"));
        Assert.Equal("10", Said("Bones(Clone)"));
        Assert.Equal("skeleton 2/1/1", Play.Stats(PlayerManager.playerDeck[1]));
        Assert.Equal("skeleton 2 1 1", Play.Shown("Card2"));
        // A bought stat's button is removed from the scene.
        Assert.Null(GameObject.Find("ATK Increase"));
        Play.Do("click Leave");
        // Leaving after a purchase advances both the stage and the room count by one.
        Assert.Equal("Menu", Play.Scene);
        Assert.Equal(1, PlayerManager.stage);
        Assert.Equal(1, EnemyManager.roomcount);
    }

    [Fact]
    public void TheShopRefusesWithoutBonesOrASelectedCard()
    {
        Play.NewRun();
        PlayerManager.Gold = 10;
        Play.Load("Shop");
        // ATK costs exactly the 10 bones held, so this refusal comes only from no card being
        // selected.
        Play.Do("click ATK Increase");
        Assert.Equal("Select a Card", Said("Speech"));
        Assert.NotNull(GameObject.Find("ATK Increase"));
        // DEF costs 15 against 10 held, so even with Card1 selected the purchase is refused for
        // bones.
        Play.Do("click Card1", "click DEF Increase");
        Assert.Equal("More BONES Needed", Said("Speech"));
        Assert.NotNull(GameObject.Find("DEF Increase"));
        Assert.Equal(10, PlayerManager.Gold);
        Assert.All(PlayerManager.playerDeck, card => Assert.Equal(3, Sum(card)));
        Play.Do("click Leave");
        // Leaving without a purchase keeps the stage at 0.
        Assert.Equal(0, PlayerManager.stage);
    }

    [Fact]
    public void BuffsSellLaneBonesAndSkullForEnergyOnce()
    {
        Play.NewRun();
        PlayerManager.energy = 100;
        PlayerManager.stage = 2;
        Play.Load("buffs");
        Assert.Contains("Flame Skull: Flame Skull 40", Play.Do("show"));
        Play.Do("click Lane Buff", "click Bones buff", "click Flame Skull");
        // 100 - 10 = 90 spent. Flame Skull took 40, so the lane and bones buffs together cost 50.
        Assert.Equal(10, PlayerManager.energy);
        Assert.Equal("10", Said("Energy(Clone)"));
        // The lane buff raises each of the three lane values from 1 to 2, and the bones buff
        // raises loot from 10 to 20.
        Assert.Equal(new[] { 2, 2, 2 }, PlayerManager.lanebuffs);
        Assert.Equal(20, PlayerManager.loot);
        Assert.True(PlayerManager.lane && PlayerManager.bones && PlayerManager.skull);
        Assert.Null(GameObject.Find("Lane Buff"));
        Play.Do("click Back");
        Assert.Equal("Menu", Play.Scene);
        // Back, unlike the shop's Leave, leaves the stage unchanged.
        Assert.Equal(2, PlayerManager.stage);
        Play.Load("buffs");
        // The flags set above persist, and a reloaded buffs scene shows none of the three buttons.
        Assert.Null(GameObject.Find("Lane Buff") ?? GameObject.Find("Bones buff") ?? GameObject.Find("Flame Skull"));
        Play.Load("Deck Select");
        // Owning the skull enables the skull button in Deck Select.
        Assert.True(Play.Get<Button>("skull").interactable);
    }

    [Fact]
    public void ABuffIsRefusedWithoutEnergyEnough()
    {
        Play.NewRun();
        PlayerManager.energy = 25;
        Play.Load("buffs");
        Play.Do("click Bones buff");
        // The bones buff costs more than 25 energy, so nothing changes and its button stays.
        Assert.Equal(25, PlayerManager.energy);
        Assert.False(PlayerManager.bones);
        Assert.Equal(10, PlayerManager.loot);
        Assert.NotNull(GameObject.Find("Bones buff"));
    }

    [Fact]
    public void ATributeChangesOneStatOfItsLanesCardThenLeaveAdvances()
    {
        Play.NewRun("Tribute");
        Play.Do("click Lane2");
        CardData card = Play.Card("Card2");
        bool gained = Said("Speech") == "Success! you gain";
        // The expected total starts from 3. A gain adds 2, giving 5. A loss removes 1, giving 2,
        // except a defence loss, which keeps defence at 1 and leaves 3.
        Assert.Equal(gained ? 5 : Said("Speech2") == "DEFENSE" ? 3 : 2, card.atkNum + card.defNum + card.initNum);
        Assert.Contains(Said("Speech2"), new[] { "ATTACK", "DEFENSE", "INITIATIVE" });
        // Exactly one stat label is recoloured: green for a gain, red for a loss.
        TextMesh changed = new[] { card.atkValText, card.defValText, card.initValText }.Select(t => t.GetComponent<TextMesh>()).Single(t => !t.color.Equals(Color.white));
        Assert.Equal(gained ? Color.green : Color.red, changed.color);
        // After one tribute the other lane buttons are gone.
        Assert.Null(GameObject.Find("Lane1"));
        Play.Do("click Leave");
        Assert.Equal("Menu", Play.Scene);
        Assert.Equal(1, PlayerManager.stage);
        Assert.Equal(1, EnemyManager.roomcount);
    }

    [Fact]
    public void ATributeGainsTwoOrLosesOneInItsLaneOnlyKeepingDefenceAtOne()
    {
        HashSet<string> seen = new HashSet<string>();
        // Lanes cycle 1, 2, 3, so each lane gets 20 of the 60 random tributes.
        for (int i = 0; i < 60; i++)
        {
            int lane = i % 3 + 1;
            Play.NewRun("Tribute");
            Play.Do("click Lane" + lane);
            CardData card = Play.Card("Card" + lane);
            AllyCard deck = PlayerManager.playerDeck[lane - 1];
            bool gained = Said("Speech") == "Success! you gain";
            Assert.Equal(gained ? 5 : Said("Speech2") == "DEFENSE" ? 3 : 2, Sum(deck));
            // The saved deck card and the on-screen numbers must agree.
            Assert.Equal(Sum(deck), card.atkNum + card.defNum + card.initNum);
            Assert.True(deck.defVal >= 1);
            // The two untouched cards stay 1/1/1, totalling 6, so only the chosen lane's card
            // changes.
            Assert.Equal(6, PlayerManager.playerDeck.Where(c => c != deck).Sum(Sum));
            seen.Add(Said("Speech2") + gained);
        }
        // Three stats times gain or loss give six outcomes, and all six must appear across the
        // runs.
        Assert.Equal(6, seen.Count);
    }
}
