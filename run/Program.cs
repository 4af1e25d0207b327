// The start: does the host's part. Builds the level "title", then reads commands from standard
// input, one a line, drives frames and turns the commands into clicks, keys and messages; after
// each it prints the level's name and what the last OnGUI pass drew.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The object last sent OnMouseOver, so the next hover first sends it OnMouseExit; null until
    /// the first hover.
    /// </summary>
    static GameObject hovered;

    public static int Main(string[] args)
    {
        // Without --seed, each run is seeded from the tick count.
        int seed = Environment.TickCount;
        string prefs = "prefs.txt";
        // A flag is read only when a value follows it, so a trailing --seed with nothing after it
        // is ignored; unknown arguments are skipped one at a time.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--seed") seed = int.Parse(args[++i]);
            else if (args[i] == "--prefs") prefs = args[++i];
        }
        Start(seed, prefs);
        // The state is printed once before any command is read.
        Print();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            // A failing command prints its message and the loop goes on; a
            // TargetInvocationException from reflection is unwrapped so the script's own message
            // is shown, and Print still runs afterwards.
            try { Command(line.Trim()); }
            catch (Exception e) { Console.WriteLine("error: " + (e is System.Reflection.TargetInvocationException ? e.InnerException : e).Message); }
            Print();
        }
        // Prefs are written once, after the loop, whether it ended through Engine.quit or through
        // the end of input.
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>A new world: the seed, the prefs file, the levels, and the title level loaded.</summary>
    public static void Start(int seed, string prefsFile)
    {
        // The scripts format credits with the player's culture: a plain one with the dollar sign.
        var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        culture.NumberFormat.CurrencySymbol = "$";
        // Sets both the current thread's culture and the default for threads started later.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = culture;
        Engine.Reset(seed);
        PlayerPrefs.Open(prefsFile);
        // The levels must be registered before LoadLevel, so that "title" has a builder in
        // Engine.levels.
        Levels.Register();
        Engine.LoadLevel("title");
    }

    /// <summary>Carries out one command line.</summary>
    public static void Command(string line)
    {
        string[] w = line.Split(' ');
        // rest is everything after the first space, with its spaces kept: for "click Start Game",
        // w[0] is "click" and rest is "Start Game"; a single word gives "".
        string rest = line.Length > w[0].Length ? line.Substring(w[0].Length + 1) : "";
        switch (w[0])
        {
            // With no count, one frame runs.
            case "frames": Frames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
            case "click":
            case "rclick":
                GUI.clickText = rest;
                GUI.clickButton = w[0] == "rclick" ? 1 : 0;
                Frames(1);
                // GUI.clicked left false after that frame means no drawn button matched the click
                // text.
                if (!GUI.clicked) Console.WriteLine("no button: " + rest);
                break;
            case "clickat": GUI.clickPoint = new Vector2(Num(w[1]), Num(w[2])); Frames(1); break;
            case "type": GUI.typed = rest.Replace("\\n", "\n"); Frames(1); break; // "\n" types a line break
            case "slider": GUI.sliders[int.Parse(w[1])] = Num(w[2]); Frames(1); break;
            case "scroll": GUI.scrolls[int.Parse(w[1])] = Num(w[2]); Frames(1); break;
            // Keys change input only and no frame runs, so a key stays held through later frames
            // until it is released.
            case "key": Input.keys.Add(rest); break;
            case "release": Input.keys.Remove(rest); break;
            case "mouse": Input.mousePosition = new Vector3(Num(w[1]), Num(w[2]), 0); Frames(1); break;
            case "pick":
                GameObject picked = Find(rest);
                // Find throws when nothing matches, so picked is not null here; the check before
                // OnMouseUp skips it when the object no longer tests true after OnMouseDown.
                picked.SendMessage("OnMouseDown");
                if (picked) picked.SendMessage("OnMouseUp");
                Frames(1);
                break;
            case "hover":
                if (hovered) hovered.SendMessage("OnMouseExit");
                hovered = Find(rest);
                hovered.SendMessage("OnMouseOver");
                Frames(1);
                break;
            // The object name is a single word here; the words after the method are joined back
            // into one string argument, "" when there are none.
            case "send": Find(w[1]).SendMessage(w[2], string.Join(" ", w.Skip(3))); Frames(1); break;
            case "objects":
                // Only active root objects are listed, so child parts such as lasers are left out.
                foreach (GameObject g in Engine.objects.Where(g => g && g.activeInHierarchy && g.transform.parent == null))
                    Console.WriteLine("object " + g.name + " [" + g.tag + "] " + g.transform.position);
                break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }

    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// Returns the first active object in Engine.objects whose name or tag equals the text; when
    /// none does it throws, and Main reports that as an error line.
    /// </summary>
    static GameObject Find(string nameOrTag) =>
        Engine.objects.FirstOrDefault(g => g && g.activeInHierarchy && (g.name == nameOrTag || g.tag == nameOrTag))
        ?? throw new ArgumentException("no object named or tagged " + nameOrTag);

    static void Frames(int n)
    {
        // Stops early once a frame sets Engine.quit.
        for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
    }

    static void Print()
    {
        // Duplicate errors print once, and both lists are cleared so that each entry is printed
        // only one time.
        foreach (string error in Engine.errors.Distinct()) Console.WriteLine("error: " + error);
        Engine.errors.Clear();
        foreach (string request in Application.pageRequests) Console.WriteLine("page: " + request);
        Application.pageRequests.Clear();
        Console.WriteLine("== " + Application.loadedLevelName);
        // Line breaks become " / " so each drawn item stays on one output line; GUI.drawn is not
        // cleared here.
        foreach (string d in GUI.drawn) Console.WriteLine("  " + d.Replace("\n", " / "));
    }
}
