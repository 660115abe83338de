// The host's commands: show, click NAME, drag NAME X and wait SECONDS, each followed by one frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns one typed line into an action on the current scene through EngineLoop; whatever the verb,
/// Run ends with one frame so Start, Update and due coroutines see the result.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        string command = line.Trim();
        // The verb is the text before the first space and rest is the remainder trimmed, so "click
        // Play" gives verb "click" and rest "Play"; a blank line gives an empty verb, prints
        // nothing and only runs the closing frame.
        string verb = command.Split(' ')[0];
        string rest = command.Substring(verb.Length).Trim();
        if (verb == "show")
        {
            Show();
        }
        else if (verb == "click")
        {
            GameObject target = Find(rest);
            if (target != null)
            {
                EngineLoop.Click(target);
            }
        }
        else if (verb == "drag")
        {
            // Splitting at the last space lets the name itself contain spaces: "drag Ally1 3"
            // gives name "Ally1" and x 3; the invariant culture makes "4.5" parse the same under
            // any locale.
            int split = rest.LastIndexOf(' ');
            if (split < 0 || !float.TryParse(rest.Substring(split + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
            {
                Console.WriteLine("drag NAME X");
            }
            else if (Find(rest.Substring(0, split)) is GameObject target)
            {
                EngineLoop.Drag(target, x);
            }
        }
        else if (verb == "wait")
        {
            // A failed parse leaves seconds at 0, so only the closing frame runs; at 1/60 second
            // per frame, "wait 0.5" adds 30 frames.
            double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds);
            for (int i = 0; i < (int)Math.Round(seconds / Time.deltaTime); i++)
            {
                EngineLoop.Frame();
            }
        }
        else if (verb != "")
        {
            Console.WriteLine("commands: show, click NAME, drag NAME X, wait SECONDS, quit");
        }
        EngineLoop.Frame();
    }

    /// <summary>
    /// Looks the name up with GameObject.Find; a miss is reported and null returned, which the
    /// click and drag branches then skip.
    /// </summary>
    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine("no " + name + " here");
        }
        return found;
    }

    /// <summary>
    /// The scene's name, a line for each active root object with a button or text, then the run
    /// state.
    /// </summary>
    static void Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine(scene.name);
        foreach (GameObject root in scene.GetRootGameObjects().Where(o => o.activeInHierarchy))
        {
            List<Component> texts = new List<Component>();
            texts.AddRange(root.GetComponentsInChildren<TextMesh>());
            texts.AddRange(root.GetComponentsInChildren<Text>());
            if (texts.Count == 0 && root.GetComponent<Button>() == null)
            {
                continue;
            }
            // Only the texts are sorted, top first (larger y) then left to right; Animator
            // children add their controller name in brackets, and empty strings are dropped so a
            // blank text adds nothing.
            IEnumerable<string> words = texts.OrderBy(t => -t.transform.position.y).ThenBy(t => t.transform.position.x).Select(t => t is TextMesh mesh ? mesh.text : ((Text)t).text);
            IEnumerable<string> pictures = root.GetComponentsInChildren<Animator>().Where(a => a.gameObject != root).Select(a => "[" + a.runtimeAnimatorController.name + "]");
            Console.WriteLine(string.Join(" ", new[] { root.name + ":" }.Concat(words).Concat(pictures).Where(w => w != "")));
        }
        Console.WriteLine("stage " + PlayerManager.stage + " | bones " + PlayerManager.Gold + " | energy " + PlayerManager.energy + " | loot " + PlayerManager.loot
            + " | lanebuffs " + string.Join(" ", PlayerManager.lanebuffs) + " | lane " + PlayerManager.lane + ", bones " + PlayerManager.bones + ", skull " + PlayerManager.skull
            + " | deck " + Cards(PlayerManager.playerDeck) + " | enemies " + Cards(PlayerManager.enemyDeck));
    }

    static string Cards(List<AllyCard> cards)
    {
        return string.Join(", ", cards.Select(c => c.cardName + " " + c.atkVal + "/" + c.defVal + "/" + c.initVal));
    }
}
