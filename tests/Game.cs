using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scenes in this process, each test from a fresh start: no scene, an empty
/// save, a new device and the game's statics as a new process has them.
/// </summary>
public static class Game
{
    static StringWriter log;

    static Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
    }

    public static void Reset()
    {
        Host.Reset();
        AVAndroidInterface.Reset();
        PlayerPrefs.DeleteAll();
        foreach (Type t in new[] { typeof(SaveData), typeof(GameData) })
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        AVGameServices.m_Instance = null;
        typeof(AudioManager).GetField("muted", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
        log = new StringWriter();
        Console.SetOut(log);
    }

    /// <summary>A save where a game was played and the events page was seen.</summary>
    public static void PlayedBefore()
    {
        SaveData.TotalPlays = 1;
        SaveData.HasSeenEventsPage = true;
    }

    /// <summary>Builds Main and runs it past the fake loader.</summary>
    public static MenuManager StartMain(float seconds = 4)
    {
        MenuManager m = Scenes.BuildMain();
        Host.Run(seconds);
        return m;
    }

    public static string Do(params string[] lines)
    {
        int from = log.GetStringBuilder().Length;
        foreach (string line in lines) Commands.Run(line);
        return log.ToString().Substring(from);
    }

    public static string Log { get { return log.ToString(); } }

    /// <summary>The full id of the in-app character whose id ends with the given part.</summary>
    public static string Id(string part)
    {
        return AVAppConstants.InAppPurchases.Select(i => i.Name).First(n => n.EndsWith(part));
    }

    public static string CurrentMenu(MenuManager m)
    {
        return ((Menu)typeof(MenuManager).GetField("m_CurrentMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m)).name;
    }
}
