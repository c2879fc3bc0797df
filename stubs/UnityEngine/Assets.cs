// Stand-in for the Unity engine: asset types (Sprite, Texture, Material, AudioClip, AnimationClip, TextAsset) and Resources.
using System;
using System.IO;

namespace UnityEngine;

public class Texture : Object { }

public class Sprite : Object { }

public class Material : Object
{
    public Texture mainTexture;
    public Material() { }
    public Material(Material source) { name = source.name + " (Instance)"; mainTexture = source.mainTexture; }
}

public class AnimationClip : Object
{
}

public sealed class AudioClip : Object
{
    public float length { get; private set; }
    /// <summary>A silent placeholder clip of the given length in seconds.</summary>
    public static AudioClip Create(string name, float seconds) { return new AudioClip { name = name, length = seconds }; }
}

public class TextAsset : Object
{
    public string text { get; private set; }
    public TextAsset(string text) { this.text = text; }
}

public static class Resources
{
    /// <summary>A prefab registered by the host under path, else the TextAsset Resources/path.xml beside the binaries, else null.</summary>
    public static Object Load(string path)
    {
        GameObject prefab = EngineHost.Prefab(path);
        if (prefab != null) return prefab;
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
        return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } : null;
    }

    public static T Load<T>(string path) where T : Object { return Load(path) as T; }
}
