// The console host: it does Unity's part for the game's scripts and no more. It starts at scene 0, builds
// each scene that the game loads, runs frames of 1/60 s and turns each typed line into the player's input.
using System;
using System.Globalization;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public static class Host
{
    const float WalkSpeed = 3f;

    /// <summary>Starts the game at scene 0, with the saves kept in the given file.</summary>
    public static void Start(string saveFile)
    {
        ObscuredPrefs.FilePath = saveFile;
        Engine.Reset();
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadLevel(0);
        Frames(0);
    }

    /// <summary>Runs frames; a scene that they load runs its first frame, its Start calls among it, before the next input, as in Unity.</summary>
    public static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
        while (Engine.loaded && !Engine.quit) Engine.Frame();
    }

    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait": Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameTime)); break;
            case "back":
                Engine.KeyDown = KeyCode.Escape;
                Frames(1);
                Engine.KeyUp = KeyCode.Escape;
                Frames(1);
                break;
            case "tap":
                Engine.Tap = true;
                Frames(1);
                break;
            case "send":
                Find(words[1])?.SendMessage(words[2], words.Length > 3 ? Parse(words[3]) : null);
                Frames(1);
                break;
            case "hide":
                Find(words[1])?.SetActive(false);
                Frames(1);
                break;
            case "walk": Walk(Find(words[1])); break;
            case "set": Set(Find(words[1]), words[2], words[3], words[4]); break;
            case "show": Show(Find(words[1])); break;
            default: Console.WriteLine("Commands: wait S, back, tap, send OBJECT METHOD [ARG], hide OBJECT, walk OBJECT, set OBJECT COMPONENT FIELD VALUE, show OBJECT"); break;
        }
    }

    /// <summary>An object by name, active or not; an active one first.</summary>
    public static GameObject Find(string name)
    {
        var go = Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        if (go == null) Console.WriteLine("No object named " + name);
        return go;
    }

    static object Parse(string arg)
    {
        if (bool.TryParse(arg, out bool b)) return b;
        if (int.TryParse(arg, out int i)) return i;
        if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        return arg;
    }

    /// <summary>The player walks, frame by frame, to about 1 unit from the object, and faces it.</summary>
    static void Walk(GameObject target)
    {
        var player = GameObject.Find("C0100001");
        if (target == null || player == null) return;
        while (player && !Engine.quit)
        {
            Vector3 gap = target.transform.position - player.transform.position;
            gap.y = 0f;
            if (gap.magnitude > 0.01f) player.transform.rotation = Quaternion.LookRotation(gap);
            if (gap.magnitude <= 1.01f) break;
            player.transform.position += gap.normalized * Math.Min(WalkSpeed * Engine.FrameTime, gap.magnitude - 1f);
            Engine.Frame();
        }
    }

    /// <summary>What the Inspector does to a public field.</summary>
    static void Set(GameObject go, string component, string field, string value)
    {
        var c = go?.GetComponent(component);
        var f = c?.GetType().GetField(field);
        if (f == null) Console.WriteLine("No field " + component + "." + field);
        else f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
    }

    static void Show(GameObject go)
    {
        if (go == null) return;
        var s = go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position + " facing " + go.transform.forward;
        var label = go.GetComponent<UILabel>();
        if (label != null) s += ", label \"" + label.text + "\"";
        var slider = go.GetComponent<UISlider>();
        if (slider != null) s += ", slider " + slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture);
        var audio = go.GetComponent<AudioSource>();
        if (audio != null) s += ", audio " + (audio.clip == null ? "none" : audio.clip.name) + (audio.isPlaying ? " playing" : " stopped") + (audio.oneShots > 0 ? " after " + audio.oneShots + " " + audio.oneShot.name : "");
        var renderer = go.GetComponent<Renderer>();
        if (renderer != null) s += ", renderer " + (renderer.enabled ? "on" : "off");
        var tween = go.GetComponent<TweenAlpha>();
        if (tween != null) s += ", alpha " + tween.alpha.ToString("0.00", CultureInfo.InvariantCulture);
        var animation = go.GetComponent<Animation>();
        if (animation != null) s += ", animation " + (animation.playing ?? "none");
        Console.WriteLine(s);
    }
}

static class Program
{
    static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "saves.txt");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try { Host.Command(line); }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { Console.WriteLine("Incomplete command: " + line); }
        }
    }
}
