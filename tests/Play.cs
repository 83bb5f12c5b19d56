using System;
using System.IO;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the host, as a player would, with its saves in a file of its own.</summary>
public abstract class Play : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string saves = Path.GetTempFileName();

    protected Play() { Console.SetOut(log); }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(saves);
    }

    protected string Log { get { return log.ToString(); } }

    /// <summary>Starts at scene 0 from saved "key=value" pairs, as a new run of the game.</summary>
    protected void Start(string saved = "")
    {
        File.WriteAllText(saves, saved.Replace(' ', '\n'));
        Restart();
    }

    protected void Restart()
    {
        typeof(Game_Manager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Host.Start(saves);
    }

    /// <summary>Goes through the loading scene into a level, and runs its first frame.</summary>
    protected void Enter(int level)
    {
        Game_Manager.instance.GameScene = level;
        Application.LoadLevel("004.Loading");
        Host.Frames(1);
    }

    protected static void Run(params string[] lines) { foreach (var line in lines) Host.Command(line); }

    protected static GameObject Obj(string name) { return Host.Find(name); }

    protected static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }

    protected static int Saved(string key) { return ObscuredPrefs.GetInt(key); }

    protected static Transform Player { get { return Obj("C0100001").transform; } }

    /// <summary>Walks to each mission item and taps it.</summary>
    protected static void ClearMissions()
    {
        for (int i = 0; i < 10 && GameObject.FindGameObjectWithTag("Mission") != null; i++) Run("walk Mission(Clone)", "tap");
    }
}
