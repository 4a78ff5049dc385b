// Unity's part: builds the scene as the Editor would, then runs the commands of standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Any tag other than Untagged also adds a Collider, so tagged objects can be hit by
    /// Physics.Raycast and can be handed to an enter command.
    /// </summary>
    public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        if (tag != "Untagged")
        {
            g.AddComponent<Collider>();
        }
        return g;
    }

    public static void Build()
    {
        var shop = Make("Shop").AddComponent<inAppHandler>();
        shop.menu = Make("Menu");
        shop.inapp = Make("InApp");
        shop.addbutton = Make("RemoveAds");
        shop.coinst = Make("Coins").AddComponent<Text>();
        Make("Ads").AddComponent<AdsCallingManager>();
        Make("Chartboost").AddComponent<ChartboostManager>();
        Make("Json").AddComponent<jsonParsing>().Icons = Make("Icons");

        var levels = Make("LevelSelection").AddComponent<level_selection>();
        // Ten buttons and ten images, indexed 0 to 9, so level numbers passed to level_selection
        // must stay in that range.
        levels.Buttons = Enumerable.Range(0, 10).Select(i => Make("Button" + i).AddComponent<Button>()).ToArray();
        levels.images = Enumerable.Range(0, 10).Select(i => Make("Image" + i)).ToArray();
        levels.Nextbtn = Make("Next");
        levels.mission = Make("Mission").AddComponent<Text>();
        levels.Reward = Make("Reward").AddComponent<Text>();

        var level = Make("Level").AddComponent<In_firstleve>();
        level.HalpTarget = Make("HelpTarget");
        // Help targets are cloned at this spawn point, which the tests expect at (5, 0, 5).
        level.postion11 = Make("Spawn", 5, 0, 5).transform;
        Make("TimeManager").AddComponent<TimeManager1>();
        var controller = Make("LevelController").AddComponent<Level_Controller>();
        controller.LevelComplete = Make("LevelComplete");
        controller.LevelFailed = Make("LevelFailed");
        // Both result panels start hidden, so only the one that Results turns on becomes active.
        controller.LevelComplete.SetActive(false);
        controller.LevelFailed.SetActive(false);
        Make("LevelManager").AddComponent<Level_Manager>();

        var human = Make("Human");
        var civilian = human.AddComponent<check_destination>();
        human.AddComponent<NavMeshAgent>();
        // Human is untagged, so Make gave it no Collider; this line adds one.
        human.AddComponent<Collider>();
        civilian.mySelf = human.AddComponent<Animator>();
        civilian.help = Make("Help");
        civilian.TArgetin = Make("Indicator");
        civilian.destination = Make("Destination", 0, 0, 10).transform;
        Make("Zombie", 0, 0, 30, "Enemy").AddComponent<DamageManager>();
        // Head sits 1.5 up, level with the Sniper, so a ray along +z from (0, 1.5, 0) hits Head's
        // 0.5 radius sphere at 30 - 0.5 = 29.5; the Zombie at height 0 is missed, because 0.25 -
        // 902.25 + 900 under the square root is negative.
        Make("Head", 0, 1.5f, 30, "Head");
        Make("Bullet", 10, 0, 0, "Strike");
        Make("Sniper", 0, 1.5f).AddComponent<LaserPointer>().PointerObject = Make("Dot");
    }

    /// <summary>
    /// Returns the first object in scene order with that exact name and throws when none exists, so
    /// clones must be looked up by their "(Clone)" names.
    /// </summary>
    public static GameObject Find(string name) => Engine.Scene.First(g => g.name == name);

    public static void Run(string line)
    {
        // The appended empty word lets a two-word command read w[2] as "" rather than fail; an
        // empty line leaves w[0] == "" and does nothing.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
        if (w[0] == "frames")
        {
            Engine.Frames(int.Parse(w[1]));
        }
        else if (w[0] == "enter")
        {
            // "enter A B" calls OnTriggerEnter on A's components with B's Collider, or with null
            // when B has none.
            Find(w[1]).SendMessage("OnTriggerEnter", Find(w[2]).GetComponent<Collider>());
        }
        else if (w[0] == "move")
        {
            Find(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
        }
        else if (w[0] != "")
        {
            // A missing argument sends null, digits send an int ("LeveL_btn 3" passes 3), anything
            // else must be true or false, or bool.Parse throws.
            Find(w[0]).SendMessage(w[1], w[2] == "" ? null : int.TryParse(w[2], out var n) ? n : bool.Parse(w[2]));
        }
    }

    static string State(GameObject g)
    {
        var flags = g.GetComponent<Animator>()?.bools.Select(b => $" {b.Key}={b.Value}");
        var text = g.GetComponent<Text>()?.text?.Replace("\n", "\\n");
        // Newlines in UI text are escaped so that each object prints as one line, followed by its
        // Animator flags.
        return $"{g.name} {(g.activeSelf ? "active" : "inactive")} {g.tag} {g.transform.position} {text}" + string.Concat(flags ?? []);
    }

    public static void Main()
    {
        Build();
        // States after Build are recorded without printing, so only changes caused by commands are
        // shown.
        var seen = Engine.Scene.ToDictionary(g => g, State);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
            // An object added since the last check has no entry, so it compares unequal and is
            // printed; destroyed objects are gone from the scene and print nothing.
            foreach (var g in Engine.Scene.Where(g => seen.GetValueOrDefault(g) != State(g)))
            {
                Console.WriteLine(seen[g] = State(g));
            }
        }
    }
}
