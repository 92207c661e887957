// The start: loads the table scene as the engine would, then plays it from commands typed one a
// line on standard input (see README.md for the options and commands).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    // The Toggle that each toggle method reads.
    static readonly Dictionary<string, string> Toggles = new Dictionary<string, string> {
        ["pop_up_script.sound"] = "snd", ["vibrate.vibrate_off_on"] = "vibra",
        ["cardgen.ToggleWarning"] = "BackWarning", ["hint_stop.ToggleWarning"] = "warning" };

    /// <summary>
    /// Options are read in order, each taking its values by advancing i; an unknown option ends the
    /// run with code 2, and input running out or a quit request ends it with 0.
    /// </summary>
    static int Main(string[] args)
    {
        // Null unless --challenge is given, so a plain run leaves the saved wallet alone.
        float? coins = null;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--seed": UnityEngine.Random.InitState(int.Parse(args[++i])); break;
                case "--data": Application.persistentDataPath = Path.GetFullPath(args[++i]); break;
                case "--online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
                case "--challenge":
                    // Stands in for the lobby scene, which sets the mode, the bet, its time and the wallet.
                    Menu.IsChallengeMode = true;
                    ListBox.BetAmount = int.Parse(args[++i]);
                    ListBox.BetTime = int.Parse(args[++i]);
                    // The wallet amount counts only if the next argument exists and does not start
                    // with --: "--challenge 100 60 250.5" gives 250.5, while "--challenge 100 60
                    // --seed 1" gives 0.
                    coins = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? float.Parse(args[++i], CultureInfo.InvariantCulture) : 0f;
                    break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        // The wallet lives in the data folder, which a later option may name.
        if (coins != null && !PlayerPrefs.HasKey("Coin")) PlayerPrefs.SetFloat("Coin", coins.Value);
        // The engine gets Scene.Build before the first build, so any scene load it makes later is
        // built the same way.
        Engine.sceneBuilder = Scene.Build;
        Scene.Build(2);
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Only the first space splits: "drag a b" gives the command drag and the rest "a b"; a
            // blank line gives the empty command.
            string[] w = line.Trim().Split(' ', 2);
            // Reflection wraps a script's exception, so the inner one carries the real message;
            // the loop goes on after any failing command.
            try { Run(w[0], w.Length > 1 ? w[1].Trim() : ""); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
        return 0;
    }

    static void Run(string command, string rest)
    {
        switch (command)
        {
            case "": break;
            // Rounds seconds / FrameSeconds to whole frames, so a wait under half a frame runs
            // none.
            case "wait": Frames((int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) / Engine.FrameSeconds)); break;
            case "tap": Drag(rest, rest, 0); break;
            case "drag": string[] p = rest.Split(' '); Drag(p[0], p[1], 5); break;
            case "press": Press(rest, false); break;
            case "toggle": Press(rest, true); break;
            // Escape is held for exactly one frame, giving one press per command.
            case "key":
                Input.held.Add(KeyCode.Escape);
                Frames(1);
                Input.held.Remove(KeyCode.Escape);
                break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command " + command); break;
        }
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.quitRequested; i++) Engine.Frame();
    }

    static Vector3 Screen(GameObject go) => Camera.main.WorldToScreenPoint(go.transform.position);

    // Of the objects so named, the one that a press at its place would hit.
    static GameObject Target(string name)
    {
        // Names can repeat. Each candidate is hit-tested at its own screen point, climbing from
        // the hit through its parents, so the first one a real press would reach, directly or
        // through a child, wins; otherwise the first is used, and no candidate at all throws.
        List<GameObject> all = Engine.Named(name);
        foreach (GameObject go in all)
            for (GameObject hit = Engine.HitTest(Screen(go)); hit != null; hit = hit.transform.parent?.gameObject)
                if (hit == go) return go;
        return all.FirstOrDefault() ?? throw new ArgumentException("no object named " + name);
    }

    // Presses at one object, moves over some frames to another and releases; a tap moves nowhere.
    static void Drag(string from, string to, int steps)
    {
        // Both names resolve before any pointer event, so an unknown name fails with the pointer
        // never pressed.
        Vector3 a = Screen(Target(from)), b = Screen(Target(to));
        Engine.Pointer(a, true);
        Frames(1);
        for (int i = 1; i <= steps; i++)
        {
            // Step i moves i/steps of the way, landing on b at the last step; with zero steps this
            // loop never runs.
            Engine.Pointer(Vector3.Lerp(a, b, (float)i / steps), true);
            Frames(1);
        }
        Engine.Pointer(b, false);
        Frames(1);
    }

    /// <summary>
    /// call is "type.method" with an optional int, run on the scene's one instance of that type;
    /// for "vibrate.vibrate_off_on" the toggle command first flips the field vibra, so the method
    /// reads the new state.
    /// </summary>
    static void Press(string call, bool flip)
    {
        string[] w = call.Split(' ');
        string[] tm = w[0].Split('.');
        Type type = typeof(cardgen).Assembly.GetType(tm[0]) ?? typeof(ad_Interstial).Assembly.GetType(tm[0]);
        MonoBehaviour script = type == null ? null : Scene.Instance(type);
        MethodInfo method = script?.GetType().GetMethod(tm[1], BindingFlags.Public | BindingFlags.Instance);
        if (method == null) throw new ArgumentException("no method " + w[0]);
        if (flip)
        {
            var toggle = (Toggle)type.GetField(Toggles[w[0]]).GetValue(script);
            toggle.isOn = !toggle.isOn;
        }
        // Only one-parameter methods get w[1] as an int; others get no arguments.
        object[] args = method.GetParameters().Length == 1 ? new object[] { int.Parse(w[1]) } : null;
        method.Invoke(script, args);
    }

    static string Names(IEnumerable<GameObject> cards) => string.Join(" ", cards.Select(c => c.name));

    static void Show()
    {
        cardgen g = Scene.Instance<cardgen>();
        var columns = new[] { g.table1, g.table2, g.table3, g.table4, g.table5, g.table6, g.table7, g.table8, g.table9, g.table10 };
        for (int i = 0; i < 10; i++) Console.WriteLine("column " + (i + 1) + ": " + Names(columns[i]));
        List<GameObject> waste = remainingcards.for_hint;
        // Waste cards are counted inside g.stock: 50 there with 3 on the waste prints stock 47 and
        // waste 3.
        Console.WriteLine("stock: " + (g.stock.Count - waste.Count) + " waste: " + waste.Count + " top " + (waste.Count > 0 ? waste[waste.Count - 1].name : "-"));
        var founds = new[] { gameplay.found1, gameplay.found2, gameplay.found3, gameplay.found4, gameplay.found5, gameplay.found6, gameplay.found7, gameplay.found8 };
        for (int i = 0; i < 8; i++) Console.WriteLine("foundation " + (i + 1) + ": " + (founds[i].Count > 0 ? founds[i][founds[i].Count - 1].name : "-") + " (" + founds[i].Count + ")");
        foreach (GameObject go in Texts())
            Console.WriteLine("text " + go.name + ": " + go.GetComponent<Text>().text);
        // Child 0 is the back and child 1 the face, as Scene builds the card prefab.
        GameObject first = g.card_array_tmp_first[0];
        if (first != null)
            Console.WriteLine("look: background " + GameObject.Find("background").GetComponent<SpriteRenderer>().sprite?.name
                + ", faces " + first.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite?.name
                + ", backs " + first.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite?.name);
        if (hint.hint_card != null)
            Console.WriteLine("hint card: " + hint.hint_card.name + " at " + hint.hint_card.transform.position);
        Console.WriteLine("score: " + time.score_var);
        Console.WriteLine("coins: " + PlayerPrefs.GetFloat("Coin").ToString(CultureInfo.InvariantCulture));
        // GameObject.Find returns only active objects, so this lists the Hidden panels shown now.
        var open = Scene.Hidden.Select(GameObject.Find).Where(go => go != null).Select(go => go.name).ToList();
        Console.WriteLine("pop-ups: " + (open.Count > 0 ? string.Join(" ", open) : "none"));
    }

    static IEnumerable<GameObject> Texts() =>
        Engine.Active().Where(go => go.GetComponent<Text>() is Text t && t.enabled && !string.IsNullOrWhiteSpace(t.text));
}
