// Stand-in for the Unity engine: Time, Input, Screen, Application, Debug and SceneManager.
using System;
using System.IO;

namespace UnityEngine;

public static class Time
{
    public static float timeScale { get; set; } = 1f;
    public static float deltaTime { get { return EngineHost.step * timeScale; } }
    public static float unscaledDeltaTime { get { return EngineHost.step; } }
}

/// <summary>Set by the host; a key press or mouse button counts during one frame only.</summary>
public static class Input
{
    internal static bool key;
    internal static readonly bool[] buttons = new bool[3];
    public static Vector3 mousePosition { get; set; }
    public static bool anyKeyDown { get { return key || buttons[0] || buttons[1] || buttons[2]; } }
    public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && buttons[button]; }
}

public static class Screen
{
    public static int width { get; set; } = 1280;
    public static int height { get; set; } = 720;
}

public enum SystemLanguage
{
    Chinese = 6, English = 10,
    ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
}

public static class Application
{
    static string dataPath;

    /// <summary>GAME_DATA_DIR, or "userdata" under the working directory; created if missing.</summary>
    public static string persistentDataPath
    {
        get
        {
            if (dataPath == null)
            {
                string d = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                dataPath = Path.GetFullPath(string.IsNullOrEmpty(d) ? Path.Combine(Directory.GetCurrentDirectory(), "userdata") : d);
                Directory.CreateDirectory(dataPath);
            }
            return dataPath;
        }
    }

    /// <summary>GAME_LANGUAGE (a SystemLanguage name), default English.</summary>
    public static SystemLanguage systemLanguage
    {
        get
        {
            string l = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
            if (string.IsNullOrEmpty(l)) return SystemLanguage.English;
            return Enum.TryParse(l, true, out SystemLanguage v) ? v : SystemLanguage.Unknown;
        }
    }
}

public static class Debug
{
    public static void Log(object message) { Console.WriteLine(message); }
}
