/*
 * Does Unity's part for the game: starts it with the settings, builds the scene (Scene.Build),
 * runs frames and feeds taps, clicks and touches from commands, and shows objects. Every log line
 * of the engine and SDK stand-ins goes to Lines and, when given, to an echo writer.
 *
 * Commands: wait SECONDS | press NAME | click NAME | touch ID X Y | lift ID | show NAME.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    static Dictionary<FieldInfo, object> initialStatics;

    public readonly List<string> Lines = new List<string>();
    readonly TextWriter echo;

    /// <summary>The PlayerPrefs file, read at start and written by Save.</summary>
    public string PrefsFile = "game.prefs";
    /// <summary>Scheme, host and port that every WWW request goes to instead of its own.</summary>
    public string WwwHost = "http://127.0.0.1:9";
    /// <summary>Packages the device reports as installed.</summary>
    public string[] Installed = new string[0];
    /// <summary>Seeds Random so that a run repeats; null leaves it unseeded.</summary>
    public int? Seed;

    public Host(TextWriter echo)
    {
        this.echo = echo;
    }

    /// <summary>Reads the settings GAME_PREFS, GAME_WWW_HOST, GAME_INSTALLED and GAME_SEED.</summary>
    public static Host FromEnvironment(TextWriter echo)
    {
        Host host = new Host(echo);
        host.PrefsFile = Environment.GetEnvironmentVariable("GAME_PREFS") ?? host.PrefsFile;
        host.WwwHost = Environment.GetEnvironmentVariable("GAME_WWW_HOST") ?? host.WwwHost;
        string installed = Environment.GetEnvironmentVariable("GAME_INSTALLED");
        if (!string.IsNullOrEmpty(installed)) host.Installed = installed.Split(',');
        string seed = Environment.GetEnvironmentVariable("GAME_SEED");
        if (!string.IsNullOrEmpty(seed)) host.Seed = int.Parse(seed);
        return host;
    }

    /// <summary>Starts the game as a fresh process would: the game's static state at its initial
    /// values, the settings applied and scene 0 loaded.</summary>
    public void Start()
    {
        RestoreStatics();
        Engine.Reset();
        Engine.Out = new LineWriter(this);
        PlayerPrefs.FilePath = PrefsFile;
        WWW.HostOverride = WwwHost;
        AndroidJavaObject.InstalledPackages = Installed;
        if (Seed.HasValue) UnityEngine.Random.InitState(Seed.Value);
        Engine.SceneBuilder = Scene.Build;
        Engine.LoadScene(0);
    }

    static void RestoreStatics()
    {
        IEnumerable<FieldInfo> fields = typeof(Refs).Assembly.GetTypes()
            .Where(t => t.Namespace == null || !t.Namespace.StartsWith("UnityEngine"))
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.ContainsGenericParameters && !f.DeclaringType.ContainsGenericParameters);
        if (initialStatics == null)
        {
            initialStatics = fields.ToDictionary(f => f, f => f.GetValue(null));
            return;
        }
        foreach (KeyValuePair<FieldInfo, object> kv in initialStatics) kv.Key.SetValue(null, kv.Value);
    }

    public void Run(string command)
    {
        string[] p = command.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0 || p[0].StartsWith("#")) return;
        Engine.Log("> " + string.Join(" ", p));
        string name = string.Join(" ", p.Skip(1));
        try
        {
            switch (p[0])
            {
                case "wait": Wait(float.Parse(p[1], CultureInfo.InvariantCulture)); break;
                case "press": Press(name); break;
                case "click": Click(name); break;
                case "touch": Input.SetTouch(int.Parse(p[1]), float.Parse(p[2], CultureInfo.InvariantCulture), float.Parse(p[3], CultureInfo.InvariantCulture)); break;
                case "lift": Input.Lift(int.Parse(p[1])); break;
                case "show": Engine.Log(Show(name)); break;
                default: Engine.Log("unknown command " + p[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Engine.Log("usage: wait SECONDS | press NAME | click NAME | touch ID X Y | lift ID | show NAME");
        }
    }

    /// <summary>Runs frames of Engine.FrameStep for the given number of seconds.</summary>
    public void Wait(float seconds)
    {
        int frames = (int)Math.Round(seconds / Engine.FrameStep);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    /// <summary>The active object of that name, else the first one.</summary>
    public GameObject Find(string name)
    {
        GameObject[] named = Engine.Objects().Where(go => go.name == name).ToArray();
        return named.FirstOrDefault(go => go.activeInHierarchy) ?? named.FirstOrDefault();
    }

    public T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    // A tap on a uGUI button runs its wired method when it is active and interactable.
    void Press(string name)
    {
        Button button = Engine.Objects().Where(go => go.name == name).Select(go => go.GetComponent<Button>())
            .Where(b => b != null).OrderBy(b => b.isActiveAndEnabled ? 0 : 1).FirstOrDefault();
        if (button == null) Engine.Log("press " + name + ": no such button");
        else if (!button.isActiveAndEnabled) Engine.Log("press " + name + ": not active");
        else if (!button.interactable) Engine.Log("press " + name + ": not interactable");
        else button.onClick();
    }

    void Click(string name)
    {
        GameObject go = Find(name);
        if (go == null) Engine.Log("click " + name + ": no such object");
        else if (!Engine.Click(go)) Engine.Log("click " + name + ": nothing to click");
    }

    /// <summary>The object's active state, position and the public fields of its components.</summary>
    public string Show(string name)
    {
        GameObject go = Find(name);
        if (go == null) return "show " + name + ": no such object";
        StringBuilder text = new StringBuilder();
        text.AppendFormat("{0}: {1}, position {2}, local position {3}, rotation {4}", name,
            go.activeInHierarchy ? "active" : go.activeSelf ? "inactive (parent off)" : "inactive",
            go.transform.position, go.transform.localPosition, go.transform.rotation.eulerAngles);
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Transform) continue;
            List<string> parts = new List<string>();
            if (c is Behaviour) parts.Add(((Behaviour)c).enabled ? "enabled" : "disabled");
            if (c is AudioSource) parts.Add("isPlaying=" + ((AudioSource)c).isPlaying);
            if (c is Animation) parts.Add("isPlaying=" + ((Animation)c).isPlaying);
            if (c is Animator) parts.Add("state=" + ((Animator)c).CurrentState);
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) parts.Add(f.Name + "=" + Format(f.GetValue(c)));
            text.AppendFormat("\n  {0}: {1}", c.GetType().Name, string.Join(", ", parts));
        }
        return text.ToString();
    }

    static string Format(object value)
    {
        if (value is UnityEngine.Object) return (UnityEngine.Object)value == null ? "null" : ((UnityEngine.Object)value).name;
        if (value == null) return "null";
        if (value is string) return "\"" + value + "\"";
        if (value is float) return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
        if (value is Material) return Format(((Material)value).mainTexture);
        if (value is IList) return "[" + string.Join(", ", ((IList)value).Cast<object>().Select(Format)) + "]";
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    class LineWriter : TextWriter
    {
        readonly Host host;

        public LineWriter(Host host) { this.host = host; }

        public override Encoding Encoding { get { return Encoding.UTF8; } }

        public override void WriteLine(string value)
        {
            host.Lines.Add(value);
            if (host.echo != null) host.echo.WriteLine(value);
        }
    }
}
