// Test helper: starts the program as run/ does, on a fresh world and fresh game statics, and
// drives it with the start's own commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Host
{
    static Dictionary<FieldInfo, object> initial;

    /// <summary>This run's prefs files, in a folder emptied when the run starts.</summary>
    static readonly string Folder = Directory.CreateDirectory(Clean(Path.Combine(Path.GetTempPath(), "game-tests"))).FullName;
    static string Clean(string folder) { if (Directory.Exists(folder)) Directory.Delete(folder, true); return folder; }
    public static string NewPrefsFile() => Path.Combine(Folder, Guid.NewGuid() + ".txt");

    /// <summary>Resets every static of the game's classes to the value it had before any test ran, as a new process has them.</summary>
    static void ResetStatics()
    {
        initial ??= typeof(GLOBAL_VARS).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        foreach (var pair in initial)
            pair.Key.SetValue(null, pair.Value is UnityScript.Lang.Array ? new UnityScript.Lang.Array() : pair.Value);
    }

    /// <summary>Starts at the title with its own prefs file (or the one given).</summary>
    public static string Start(string prefs = null)
    {
        ResetStatics();
        prefs ??= NewPrefsFile();
        Program.Start(1, prefs);
        Program.Command("frames 2");
        return prefs;
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Program.Command(c);
    }

    /// <summary>From the title to the game level through "New Game", a name, "Create" and "Launch".</summary>
    public static void NewGame(string name = "Ripley", string prefs = null)
    {
        Start(prefs);
        Do("click New Game", "type " + name, "click Create", "click Launch", "frames 150");
    }

    /// <summary>Runs frames until the condition holds (at most the given number).</summary>
    public static bool Until(Func<bool> condition, int frames = 20000)
    {
        for (int i = 0; i < frames && !condition(); i++) Engine.Frame();
        return condition();
    }

    public static GameObject Named(string nameOrTag) =>
        Engine.objects.FirstOrDefault(g => g && g.activeInHierarchy && (g.name == nameOrTag || g.tag == nameOrTag));

    public static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    /// <summary>What the last OnGUI pass drew, one control a line.</summary>
    public static string Drawn => string.Join("\n", GUI.drawn);

    /// <summary>The start's clickat at the point printed for the first button drawn from the line that starts with the given text on.</summary>
    public static string ClickAt(string from) =>
        "clickat " + GUI.drawn.SkipWhile(l => !l.StartsWith(from)).First(l => l.StartsWith("button")).Split(" @ ")[1];

    public static T Script<T>() where T : Component =>
        Engine.objects.Where(g => g && g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
}
