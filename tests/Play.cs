using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host's scenes and commands, from a fresh run state.
/// </summary>
static class Play
{
    static Play()
    {
        Scenes.Register();
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static List<AllyCard> Deck(params int[] stats)
    {
        List<AllyCard> cards = new List<AllyCard>();
        for (int i = 0; i < stats.Length; i += 3)
        {
            cards.Add(new AllyCard("skeleton", stats[i], stats[i + 1], stats[i + 2]));
        }
        return cards;
    }

    /// <summary>
    /// The run state the game starts with, then the given scene.
    /// </summary>
    public static void NewRun(string scene = "MainMenu")
    {
        PlayerManager.playerDeck = Deck(1, 1, 1, 1, 1, 1, 1, 1, 1);
        PlayerManager.enemyDeck = Deck(3, 1, 1, 2, 4, 2, 3, 3, 5);
        PlayerManager.Gold = 0;
        PlayerManager.loot = 10;
        PlayerManager.energy = 0;
        PlayerManager.stage = 0;
        PlayerManager.lane = false;
        PlayerManager.bones = false;
        PlayerManager.skull = false;
        PlayerManager.lanebuffs = new[] { 1, 1, 1 };
        EnemyManager.roomcount = 0;
        Load(scene);
    }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        EngineLoop.Frame();
    }

    /// <summary>
    /// Runs host commands and returns what they printed.
    /// </summary>
    public static string Do(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Commands.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most the given seconds of game time.
    /// </summary>
    public static void Until(Func<bool> condition, float seconds = 60)
    {
        for (int frame = 0; frame < seconds * 60 && !condition(); frame++)
        {
            EngineLoop.Frame();
        }
        Assert.True(condition(), "still in " + Scene);
    }

    /// <summary>
    /// How many coroutines of the behaviour the engine still holds.
    /// </summary>
    public static int Coroutines(MonoBehaviour owner)
    {
        IEnumerable routines = (IEnumerable)typeof(EngineLoop).GetField("routines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        return routines.Cast<object>().Count(r => r.GetType().GetField("owner").GetValue(r) == owner);
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static CardData Card(string name)
    {
        return Get<CardData>(name);
    }

    /// <summary>
    /// A card's labels as the player sees them: name, attack, defence, initiative.
    /// </summary>
    public static string Shown(string name)
    {
        CardData card = Card(name);
        return string.Join(" ", card.cardValText.GetComponent<TextMesh>().text, card.atkValText.GetComponent<TextMesh>().text,
            card.defValText.GetComponent<TextMesh>().text, card.initValText.GetComponent<TextMesh>().text);
    }

    public static string Stats(AllyCard card)
    {
        return card.cardName + " " + card.atkVal + "/" + card.defVal + "/" + card.initVal;
    }
}
