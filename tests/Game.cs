using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host as a player would; each Start begins with empty PlayerPrefs.</summary>
static class Game
{
    /// <summary>Loads the scene as the host builds it, with these prefs (key, value, ...) saved first; returns its output.</summary>
    public static string Start(string scene, params object[] prefs)
    {
        Host.Start("upgradescene", null);
        for (int i = 0; i < prefs.Length; i += 2)
        {
            if (prefs[i + 1] is int)
                PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
            else
                PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
        }
        return Capture(() => Engine.Load(Engine.SceneIndex(scene)));
    }

    /// <summary>Runs host commands; returns what they printed.</summary>
    public static string Do(params string[] commands)
    {
        return Capture(() => { foreach (string c in commands) Host.Execute(c); });
    }

    static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static GameObject Obj(string name) { return Host.Object(name); }
    public static Transform At(string name) { return Obj(name).transform; }
    public static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<Text>(name).text; }
    public static string Sprite(string name) { return Get<Image>(name).sprite.name; }
    public static bool Active(string name) { return Obj(name).activeInHierarchy; }
    public static int Count(string name) { return Engine.SceneObjects().Count(o => o.name == name); }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    public static string Scene { get { return Application.loadedLevelName; } }
}
