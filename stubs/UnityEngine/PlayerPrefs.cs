// Stand-in for the Unity engine: PlayerPrefs kept in persistentDataPath/PlayerPrefs.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine;

/// <summary>One line per key: kind (i, f or s), key and value, tab-separated, key and value URI-escaped.</summary>
public static class PlayerPrefs
{
    static Dictionary<string, KeyValuePair<char, string>> prefs;

    static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

    static Dictionary<string, KeyValuePair<char, string>> Prefs
    {
        get
        {
            if (prefs != null) return prefs;
            prefs = new Dictionary<string, KeyValuePair<char, string>>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] p = line.Split('\t');
                    if (p.Length == 3 && p[0].Length == 1) prefs[Unescape(p[1])] = new KeyValuePair<char, string>(p[0][0], Unescape(p[2]));
                }
            return prefs;
        }
    }

    static string Escape(string s) { return Uri.EscapeDataString(s); }
    static string Unescape(string s) { return Uri.UnescapeDataString(s); }

    static void Save()
    {
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, KeyValuePair<char, string>> kv in Prefs)
            lines.Add(kv.Value.Key + "\t" + Escape(kv.Key) + "\t" + Escape(kv.Value.Value));
        File.WriteAllLines(FilePath, lines);
    }

    /// <summary>
    /// Each set rewrites the whole file at once, whereas Unity keeps changes in memory until
    /// PlayerPrefs.Save is called or the application quits.
    /// </summary>
    static void Set(char kind, string key, string value) { Prefs[key] = new KeyValuePair<char, string>(kind, value); Save(); }
    static string Get(char kind, string key)
    {
        KeyValuePair<char, string> v;
        return Prefs.TryGetValue(key, out v) && v.Key == kind ? v.Value : null;
    }

    public static void SetInt(string key, int value) { Set('i', key, value.ToString(CultureInfo.InvariantCulture)); }
    public static void SetFloat(string key, float value) { Set('f', key, value.ToString("R", CultureInfo.InvariantCulture)); }
    public static void SetString(string key, string value) { Set('s', key, value ?? ""); }

    public static int GetInt(string key, int defaultValue = 0) { string v = Get('i', key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
    public static float GetFloat(string key, float defaultValue = 0f) { string v = Get('f', key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
    public static string GetString(string key, string defaultValue = "") { return Get('s', key) ?? defaultValue; }

    public static void DeleteAll() { Prefs.Clear(); Save(); }
}
