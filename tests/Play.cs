using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep state in statics, as Unity games do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A start of the host as a player makes it: saved prefs (the host's file), then typed commands.
/// </summary>
public sealed class Play
{
    public readonly List<string> Log = new List<string>();
    readonly string file = Path.GetTempFileName();
    Game game;

    /// <summary>Starts the game with these saved prefs, given as key, value pairs.</summary>
    public Play(params object[] prefs)
    {
        var lines = new List<string>();
        for (int i = 0; i < prefs.Length; i += 2)
            lines.Add((prefs[i + 1] is int ? "int" : "string") + "\t" + prefs[i] + "\t" + prefs[i + 1]);
        File.WriteAllLines(file, lines);
        Start();
    }

    /// <summary>Quits and starts again on the same saved prefs: a new run of the program.</summary>
    public Play Restart()
    {
        game.End();
        Start();
        return this;
    }

    static Dictionary<FieldInfo, object> firstValues;

    void Start()
    {
        // A new run of the program: every static of the game's assembly as at its first load.
        if (firstValues == null)
            firstValues = typeof(Game_Manager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        foreach (var first in firstValues) first.Key.SetValue(null, first.Value);
        game = new Game(file, Log.Add);
    }

    public Play Do(params string[] commands)
    {
        foreach (var command in commands) game.Run(command);
        return this;
    }

    public bool Over { get { return game.Over; } }
    public GameObject this[string name] { get { return Engine.Objects.First(o => o.name == name); } }
    public bool Shown(string name) { return this[name].activeInHierarchy; }
    public string Text(string name) { return this[name].GetComponent<Text>().text; }
    public T Get<T>(string name) where T : class { return this[name].GetComponent<T>(); }
    public int Count(string line) { return Log.Count(l => l == line); }

    /// <summary>
    /// From the menu through the store and the level selection into level n (build index n + 1).
    /// </summary>
    public Play ToLevel(int n)
    {
        return Do("click Main_Menu play", "wait 4", "click Main_Menu select_level_dialogue", "click Main_Menu level" + n + "_Button",
            "click Main_Menu load_level", "wait 2.1");
    }

    /// <summary>From the menu straight into a scene through its SliderMgr.</summary>
    public Play InScene(int buildIndex)
    {
        return Do("wait 0.1", "click SliderMgr enableSlider " + buildIndex, "wait 0.1");
    }

    public static string MinutesAgo(double minutes)
    {
        return DateTime.Now.AddMinutes(-minutes).ToString(CultureInfo.InvariantCulture);
    }
}
