// The console host: plays the engine's part. It registers the scenes, runs frames and turns
// typed commands into taps, trigger entries and the calls that outside code makes, printing what
// each command changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BayatGames.SaveGamePro;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    readonly TextWriter output;
    Dictionary<string, string> before;

    public Host(TextWriter output)
    {
        this.output = output;
        EngineLoop.Output = output;
        // Both the thread default and the current culture are set to invariant, so float.Parse in
        // wait and move and the primitive conversions read "0.5" with a dot, whatever the
        // machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Scene registration must happen before Start or a load command asks SceneManager for a
        // scene by name.
        Scenes.Register();
        // PrintChanges clears before when it finishes, so whichever call comes first prints the
        // diff. If EngineLoop calls it during a command, the diff is taken against the old scene
        // and the later call in Run returns at once.
        EngineLoop.BeforeSceneUnload = PrintChanges;
    }

    public bool Quit { get { return EngineLoop.QuitRequested; } }

    /// <summary>
    /// No snapshot is taken here, so loading the first scene prints nothing; only commands passed
    /// to Run report changes.
    /// </summary>
    public void Start(string scene)
    {
        SceneManager.LoadScene(scene);
        EngineLoop.EndOfFrame();
    }

    public void Run(string line)
    {
        // Text after '#' is dropped, then each quoted run or space-free run becomes one word, with
        // the quotes removed. For example, call Hud "Set Name" 3 # note gives call, Hud, Set Name,
        // 3. A bare "" gives an empty word.
        List<string> words = Regex.Matches(line.Split('#')[0], "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        // Blank and comment-only lines take no snapshot and print nothing.
        if (words.Count == 0) return;
        before = Snapshot();
        try
        {
            Execute(words[0], words.Skip(1).ToArray());
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException)
        {
            // Argument and format errors, from the count check, Find, Convert, Set or float.Parse,
            // are printed as command errors. Everything else falls to the next handler.
            output.WriteLine("error: " + e.Message);
        }
        catch (Exception e)
        {
            // A script's exception, as Unity logs it; the game goes on.
            output.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message);
        }
        // This runs after both success and an exception, so changes made before a script threw are
        // still shown.
        PrintChanges();
    }

    /// <summary>What changed in the scene since the command began; nothing once another scene loaded.</summary>
    void PrintChanges()
    {
        // before is null between commands and after a scene change has already been reported.
        if (before == null) return;
        Dictionary<string, string> after = Snapshot();
        // Keys that are new, or whose text differs from the snapshot, are printed with their
        // current text.
        foreach (var entry in after.Where(e => !before.ContainsKey(e.Key) || before[e.Key] != e.Value))
            output.WriteLine("  " + entry.Key + ": " + entry.Value);
        // Keys holding " (" are component entries (path + " (Type)"). Only object paths that
        // vanished are reported as destroyed, so removing an object does not also list each of its
        // components.
        foreach (string gone in before.Keys.Where(k => !after.ContainsKey(k) && !k.Contains(" (")))
            output.WriteLine("  " + gone + ": destroyed");
        before = null;
    }

    /// <summary>
    /// Minimum word counts after the command name. Extra words are allowed and call passes them on
    /// as method arguments. Commands missing from this table get no check.
    /// </summary>
    static readonly Dictionary<string, int> Arguments = new Dictionary<string, int>
    {
        ["load"] = 1, ["wait"] = 1, ["click"] = 1, ["call"] = 2, ["set"] = 3, ["enter"] = 2, ["move"] = 4,
        ["show"] = 1, ["prefs"] = 0, ["save"] = 1, ["permission"] = 1, ["rewarded"] = 1,
    };

    void Execute(string command, string[] args)
    {
        // For example, "move Crate 1 2" has 3 arguments, fewer than 4, and fails with "move takes
        // 4 arguments" before anything runs.
        if (Arguments.TryGetValue(command, out int needed) && args.Length < needed)
            throw new ArgumentException(command + " takes " + needed + " arguments");
        switch (command)
        {
            case "load":
                SceneManager.LoadScene(args[0]);
                EngineLoop.EndOfFrame();
                break;
            case "wait":
                // Seconds are turned into frames at 30 per second: "wait 0.5" runs 15 frames and
                // "wait 1.01" rounds 30.3 to 30. Zero or a negative value runs none. The loop
                // stops as soon as Quit turns true.
                for (int i = (int)Math.Round(float.Parse(args[0]) * 30); i > 0 && !Quit; i--) EngineLoop.Frame();
                break;
            case "click":
                Click(args[0]);
                break;
            case "call":
                Call(args[0], args[1], args.Skip(2).ToArray());
                EngineLoop.EndOfFrame();
                break;
            case "set":
                Set(args[0], args[1], args[2]);
                break;
            case "enter":
                Enter(args[0], args[1]);
                EngineLoop.EndOfFrame();
                break;
            case "move":
                // The position is set directly and no frame is run.
                Find(args[0]).transform.position = new Vector3(float.Parse(args[1]), float.Parse(args[2]), float.Parse(args[3]));
                break;
            case "show":
                // Every object with that name is listed, inactive ones included. Describe runs
                // without children here, so it shows the Transform and each duplicate component,
                // but no child objects.
                foreach (GameObject target in EngineLoop.Objects.Where(o => o.name == args[0]))
                    foreach (var entry in Describe(target, args[0])) output.WriteLine(entry.Key + ": " + entry.Value);
                break;
            case "prefs":
                foreach (string entry in PlayerPrefs.Dump()) output.WriteLine(entry);
                break;
            case "save":
                // A key with no saved value prints "(none)".
                output.WriteLine(args[0] + " = " + (SaveGame.Raw(args[0]) ?? "(none)"));
                break;
            case "permission":
                // Any word other than "yes" sets the answer to no; the same holds for rewarded.
                Permission.DeviceAnswersYes = args[0] == "yes";
                break;
            case "rewarded":
                Advertisements.RewardedVideoAvailable = args[0] == "yes";
                break;
            default:
                // Unknown commands print a message rather than throw, and Run still prints
                // changes.
                output.WriteLine("unknown command: " + command);
                break;
        }
    }

    /// <summary>An object by name, active ones first, as a tap or outside code reaches it.</summary>
    static GameObject Find(string name)
    {
        // GameObject.Find is tried first. When it returns null, the first object with that name in
        // EngineLoop.Objects is used, which may be inactive.
        GameObject found = GameObject.Find(name) ?? EngineLoop.Objects.FirstOrDefault(o => o.name == name);
        if (found == null) throw new ArgumentException("no object named " + name);
        return found;
    }

    void Click(string name)
    {
        // Only objects active in the hierarchy count, and the first one that has a Button wins.
        Button button = EngineLoop.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
        // Without a UI Button, the name is looked up among the immediate-mode GUI buttons, which
        // are drawn as "[name]" in GUI.Drawn.
        if (button == null && GUI.Drawn.Contains("[" + name + "]"))
        {
            GUI.Tap(name);
            EngineLoop.Frame();
        }
        else if (button == null) output.WriteLine("no button " + name + " on screen");
        else if (!button.interactable || !button.enabled) output.WriteLine(name + " is not interactable");
        else
        {
            // A tap is handled within a frame, which then runs to its end.
            button.onClick.Invoke();
            EngineLoop.Frame();
        }
    }

    void Call(string name, string method, string[] args)
    {
        foreach (Component component in Find(name).GetComponents<Component>())
        {
            // GetMethods returns public methods only, static and inherited ones included. The
            // first method whose required parameter count is at most the word count, and whose
            // total parameter count is at least it, is picked. Foo(int a, int b = 2) matches 1 or
            // 2 words.
            MethodInfo info = component.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && args.Length <= m.GetParameters().Length);
            if (info == null) continue;
            // Given words are converted to each parameter's type. Missing trailing optional
            // parameters take their declared defaults.
            object[] values = info.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            object result;
            try
            {
                // Static methods are invoked without an instance.
                result = info.Invoke(info.IsStatic ? null : component, values);
            }
            catch (TargetInvocationException e)
            {
                // The method's own exception is rethrown so Run classifies it by its real type. A
                // FormatException thrown inside the script is therefore shown as "error:".
                throw e.InnerException;
            }
            if (info.ReturnType != typeof(void)) output.WriteLine(method + " returned " + result);
            // Only the first component that has a matching method is called.
            return;
        }
        throw new ArgumentException(name + " has no method " + method + " taking " + args.Length + " arguments");
    }

    void Set(string name, string member, string value)
    {
        foreach (Component component in Find(name).GetComponents<Component>())
        {
            // Only public fields are searched, not properties, and the first component that
            // declares the name is used.
            FieldInfo field = component.GetType().GetField(member, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            if (field != null)
            {
                field.SetValue(field.IsStatic ? null : component, Convert(value, field.FieldType));
                return;
            }
        }
        throw new ArgumentException(name + " has no field " + member);
    }

    static void Enter(string zoneName, string name)
    {
        // The collider handed to TriggerEnter is the first Collider on the entering object.
        EngineLoop.TriggerEnter(Find(zoneName), Find(name).GetComponent<Collider>());
    }

    /// <summary>A typed word as a parameter's type; a word naming an object stands for it or its component.</summary>
    static object Convert(string word, Type type)
    {
        // The order of checks matters. Strings pass through, enums parse by name, and primitives
        // use invariant culture. A Sprite is taken by name from Scenes.Sprites. Any other word
        // must name an object.
        if (type == typeof(string)) return word;
        if (type.IsEnum) return Enum.Parse(type, word);
        if (type.IsPrimitive) return System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
        if (typeof(Sprite).IsAssignableFrom(type) && Scenes.Sprites.ContainsKey(word)) return Scenes.Sprites[word];
        GameObject target = Find(word);
        if (type == typeof(GameObject)) return target;
        // The first component assignable to the type is returned: Convert("FPS Player",
        // typeof(FPSPlayer)) finds that object and returns its FPSPlayer.
        return target.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? throw new ArgumentException(word + " has no " + type.Name);
    }

    static Dictionary<string, string> Snapshot()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        // Only root objects are walked; Describe reaches the children. The whole scene is keyed by
        // slash paths.
        foreach (GameObject target in EngineLoop.Objects.Where(o => o.transform.parent == null).ToList())
            foreach (var entry in Describe(target, target.name, true)) state[entry.Key] = entry.Value;
        // Repeated GUI draws in a frame collapse to one listing.
        if (GUI.Drawn.Count > 0) state["GUI"] = string.Join(" | ", GUI.Drawn.Distinct());
        return state;
    }

    static IEnumerable<KeyValuePair<string, string>> Describe(GameObject target, string path, bool withChildren = false)
    {
        // The object's own entry is its state plus any tag other than "Untagged", for example
        // "active tag Player".
        yield return new KeyValuePair<string, string>(path, (target.activeSelf ? "active" : "inactive") + (target.tag != "Untagged" ? " tag " + target.tag : ""));
        Dictionary<string, int> seen = new Dictionary<string, int>();
        // Snapshots leave out the Transform component.
        foreach (Component component in target.GetComponents<Component>().Where(c => !withChildren || !(c is Transform)))
        {
            string type = component.GetType().Name;
            // Per-type counts turn a second AudioSource into "path (AudioSource 2)" when show
            // lists it.
            seen[type] = seen.TryGetValue(type, out int count) ? count + 1 : 1;
            string text = component.Describe();
            // Between commands, components of one type on one object count once.
            if (text != "" && (!withChildren || seen[type] == 1)) yield return new KeyValuePair<string, string>(path + " (" + type + (seen[type] > 1 ? " " + seen[type] : "") + ")", text);
        }
        // show stops here; only snapshots recurse.
        if (!withChildren) yield break;
        Dictionary<string, int> names = new Dictionary<string, int>();
        foreach (Transform child in Enumerable.Range(0, target.transform.childCount).Select(target.transform.GetChild).ToList())
        {
            names[child.name] = names.TryGetValue(child.name, out int count) ? count + 1 : 1;
            // Children sharing a name get a running suffix: two RemoteBomb children give
            // "Parent/RemoteBomb" and "Parent/RemoteBomb[2]", so their keys stay distinct.
            foreach (var entry in Describe(child.gameObject, path + "/" + child.name + (names[child.name] > 1 ? "[" + names[child.name] + "]" : ""), true)) yield return entry;
        }
    }
}
