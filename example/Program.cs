// The host: does the engine's part for the game's scripts as an Android player at 1920x1080. It registers the
// scenes, loads the one named on the command line, and runs the commands read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Name of the last scene reported. It starts null, so the first Report after a load always
    /// prints. After that, a line is printed only when the loaded level's name changes.
    /// </summary>
    static string scene;

    /// <summary>
    /// The first argument may be a scene name or index and defaults to "0". Lines are run one at a
    /// time until input ends or Engine.quit is set. Application.Quit is called here only when input
    /// ran out first.
    /// </summary>
    public static void Main(string[] args)
    {
        // "0" parses as an index, so with no argument the scene registered at index 0 is loaded.
        Start(args.Length > 0 ? args[0] : "0", "PlayerPrefs.txt");
        string line;
        // Engine.quit is tested before each read, so once a quit command sets it no further line
        // is consumed.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Execute(line);
        if (!Engine.quit)
            Application.Quit();
    }

    /// <summary>
    /// Steps run in order: Engine.Reset, then optional prefs, then the platform is forced to
    /// Android, then scenes are added. SceneIndex looks names up through Engine, so it must come
    /// after Register has called Engine.AddScene.
    /// </summary>
    public static void Start(string sceneName, string prefsFile)
    {
        Engine.Reset();
        if (prefsFile != null)
            Engine.LoadPrefs(prefsFile);
        Application.platform = RuntimePlatform.Android;
        Scenes.Register();
        int index = SceneIndex(sceneName);
        // A name or index that resolves to -1 falls back to scene 0 rather than failing.
        Engine.Load(index < 0 ? 0 : index);
        Report();
    }

    /// <summary>
    /// Numeric text is taken as an index, and an index whose Engine.SceneName comes back empty
    /// counts as absent (-1). Any other text is looked up by name. For example "3" gives 3 when a
    /// scene is named there, and "store" gives Engine.SceneIndex("store").
    /// </summary>
    static int SceneIndex(string name)
    {
        int index;
        return int.TryParse(name, out index) ? (Engine.SceneName(index) == "" ? -1 : index) : Engine.SceneIndex(name);
    }

    /// <summary>
    /// Prints "scene &lt;index&gt; &lt;name&gt;" whenever the loaded level differs from the last
    /// one printed.
    /// </summary>
    static void Report()
    {
        if (Application.loadedLevelName != scene)
            Console.WriteLine("scene " + Application.loadedLevel + " " + (scene = Application.loadedLevelName));
    }

    /// <summary>
    /// A double-quoted run becomes one word without its quotes; otherwise words are split on
    /// whitespace. For example, set Cash Text text "Cash: 5" gives five words, the last being Cash:
    /// 5. Failures are printed as "error: ..." instead of ending the loop. Report still runs after
    /// an error.
    /// </summary>
    public static void Execute(string line)
    {
        List<string> w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>()
            .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
        if (w.Count == 0)
            return;
        try
        {
            Run(w);
        }
        catch (Exception e)
        {
            // Methods called through MethodInfo.Invoke have their exceptions wrapped in
            // TargetInvocationException, so the inner message is shown instead.
            Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
        Report();
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// The switch key is the command plus its argument count, so "press Menu Next" becomes
    /// "press/2". A known command with the wrong count falls through to the unknown-command error.
    /// </summary>
    static void Run(List<string> w)
    {
        switch (w[0] + "/" + (w.Count - 1))
        {
            case "frames/1": Engine.Frames((int)Number(w[1])); break;
            // Seconds are turned into frames at 60 per second: "wait 0.5" gives 30 frames, and
            // "wait 0.01" rounds 0.6 up to 1.
            case "wait/1": Engine.Frames((int)Math.Round(Number(w[1]) * 60)); break;
            case "press/2": Press(w[1], w[2], null); break;
            case "press/3": Press(w[1], w[2], w[3]); break;
            case "key/1":
                // Key names match KeyCode case-insensitively. The key is added, then exactly one
                // frame runs.
                Engine.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
                Engine.Frame();
                break;
            case "tap/2": Touch(Number(w[1]), Number(w[2]), 6); break;
            case "hold/3": Touch(Number(w[1]), Number(w[2]), (int)Number(w[3])); break;
            // The mouse is held for one frame and released for the next.
            case "click/2":
                Engine.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
                Engine.mouseHeld = true;
                Engine.Frame();
                Engine.mouseHeld = false;
                Engine.Frame();
                break;
            // Axis values are stored without running a frame and stay in place for later frames
            // until set again.
            case "axis/2":
                Engine.axes["Horizontal"] = Number(w[1]);
                Engine.axes["Vertical"] = Number(w[2]);
                break;
            case "tilt/3": Engine.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3])); break;
            case "platform/1": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), w[1], true); break;
            case "ad/1": Engine.adResult = (UnityEngine.Advertisements.ShowResult)Enum.Parse(typeof(UnityEngine.Advertisements.ShowResult), w[1], true); break;
            case "set/4": Set(w[1], w[2], w[3], w[4]); break;
            case "show/1": Show(Object(w[1]), ""); break;
            case "list/0":
                foreach (GameObject go in Roots())
                    Console.WriteLine(go.name + (go.activeSelf ? "" : " (inactive)"));
                break;
            case "prefs/0":
                foreach (KeyValuePair<string, object> p in Engine.Prefs())
                    Console.WriteLine(p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
                break;
            // The name is checked before Application.LoadLevel, so an unknown scene reports an
            // error instead of loading anything.
            case "load/1":
                if (SceneIndex(w[1]) < 0)
                    throw new ArgumentException("no scene " + w[1]);
                Application.LoadLevel(SceneIndex(w[1]));
                Engine.Frame();
                break;
            case "quit/0": Application.Quit(); break;
            default: throw new ArgumentException("unknown command: " + string.Join(" ", w));
        }
    }

    /// <summary>
    /// Finger 0 stays at one point for the given number of frames. The first frame is Began, the
    /// last is Ended and the rest are Stationary. With 6 frames that gives B,S,S,S,S,E. With 1
    /// frame only Began is sent, because i == 0 is tested first. With 0 frames nothing is sent. The
    /// touch list is emptied afterwards.
    /// </summary>
    static void Touch(float x, float y, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Stationary;
            Engine.touches = new[] { new UnityEngine.Touch { fingerId = 0, position = new Vector2(x, y), phase = phase } };
            Engine.Frame();
        }
        Engine.touches = new UnityEngine.Touch[0];
    }

    static IEnumerable<GameObject> Roots()
    {
        return Engine.SceneObjects().Where(go => go.transform.parent == null);
    }

    /// <summary>The scene object of that name, active or not.</summary>
    public static GameObject Object(string name)
    {
        // GameObject.Find is tried first. When it yields null, the scene list is searched by exact
        // name, and the first match wins if names repeat.
        GameObject go = GameObject.Find(name) ?? Engine.SceneObjects().FirstOrDefault(o => o.name == name);
        if (go == null)
            throw new ArgumentException("no object " + name);
        return go;
    }

    /// <summary>
    /// Turns command text into a value of a parameter or field type. GameObject text is taken as an
    /// object name. Transform text gives that object's transform. Any other component gives the
    /// object's first component of that type, and First throws when there is none. Enums parse
    /// case-insensitively, and anything else goes through Convert.ChangeType with invariant
    /// culture.
    /// </summary>
    static object Value(string text, Type type)
    {
        if (type == typeof(GameObject))
            return Object(text);
        if (typeof(Component).IsAssignableFrom(type))
            return type == typeof(Transform) ? Object(text).transform : Object(text).GetComponents<Component>().First(type.IsInstanceOfType);
        if (type.IsEnum)
            return Enum.Parse(type, text, true);
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Scripts are scanned in component order. The first public method with that name and 0 or 1
    /// parameters (0 when arg is null) is invoked, and the search stops there.
    /// </summary>
    static void Press(string name, string method, string arg)
    {
        foreach (MonoBehaviour script in Object(name).GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m != null)
            {
                m.Invoke(script, arg == null ? null : new[] { Value(arg, m.GetParameters()[0].ParameterType) });
                return;
            }
        }
        throw new ArgumentException("no method " + method + " on " + name);
    }

    static void Set(string name, string script, string field, string value)
    {
        // Matches the component's simple type name, so "HeliController" selects the first such
        // component on the object.
        Component c = Object(name).GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == script);
        if (c == null)
            throw new ArgumentException("no " + script + " on " + name);
        // Non-public instance members are included. A field is tried before a property, so a field
        // wins when both share the name.
        BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        FieldInfo f = c.GetType().GetField(field, all);
        PropertyInfo p = c.GetType().GetProperty(field, all);
        if (f != null)
            f.SetValue(c, Value(value, f.FieldType));
        else if (p != null)
            p.SetValue(c, Value(value, p.PropertyType));
        else
            throw new ArgumentException("no field " + field + " on " + script);
    }

    /// <summary>
    /// The UnityEngine.Object bool conversion is used, so a destroyed object prints "null". Arrays
    /// print only their length, for example "[10]".
    /// </summary>
    static string Describe(object v)
    {
        if (v is UnityEngine.Object)
            return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
        if (v is Array)
            return "[" + ((Array)v).Length + "]";
        return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Prints the object, then one indented line per component of a recognised kind, then each
    /// child four spaces deeper. The tag is shown unless it is "Untagged".
    /// </summary>
    static void Show(GameObject go, string indent)
    {
        Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)") + (go.tag == "Untagged" ? "" : " [" + go.tag + "]")
            + " at " + go.transform.position + " rot " + go.transform.eulerAngles);
        foreach (Component c in go.GetComponents<Component>())
        {
            string line = c is Text ? "text \"" + ((Text)c).text + "\"" : c is Image ? "sprite " + Describe(((Image)c).sprite)
                : c is Slider ? "value " + ((Slider)c).value : c is Renderer ? "renderer " + (((Renderer)c).enabled ? "on" : "off") : null;
            // A script's line gives its type name, whether it is disabled, and its own public
            // instance fields. DeclaredOnly leaves out inherited fields.
            if (c is MonoBehaviour)
                line = c.GetType().Name + (((MonoBehaviour)c).enabled ? "" : " (disabled)") + string.Concat(c.GetType()
                    .GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Select(f => " " + f.Name + "=" + Describe(f.GetValue(c))));
            if (line != null)
                Console.WriteLine(indent + "  " + line);
        }
        foreach (Transform child in go.transform)
            Show(child.gameObject, indent + "    ");
    }
}
