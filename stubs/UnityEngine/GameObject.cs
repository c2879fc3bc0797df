// Stand-in for the Unity engine: GameObject (components, activation, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class GameObject : Object
{
    internal Transform tr;
    internal readonly List<Component> comps = new List<Component>();
    internal bool self = true;
    internal readonly bool asset;   // made while a prefab is being built: outside the scene, no lifecycle

    /// <summary>
    /// Any string is accepted as a tag here, whereas Unity throws when the tag is not defined in
    /// the project's tag list.
    /// </summary>
    public string tag { get; set; } = "Untagged";

    /// <summary>Becomes a scene root. Pass typeof(RectTransform) to get a RectTransform instead of a Transform.</summary>
    public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, true)
    {
        foreach (Type t in components)
            if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
    }

    internal GameObject(string name, bool rect, bool root)
    {
        this.name = name;
        asset = EngineHost.assetMode;
        tr = rect ? new RectTransform() : new Transform();
        tr.go = this;
        comps.Add(tr);
        if (root && !asset) EngineHost.sceneRoots.Add(this);
    }

    public Transform transform { get { return tr; } }
    public GameObject gameObject { get { return this; } }
    public bool activeInHierarchy { get { return self && (tr.par == null || tr.par.go.activeInHierarchy); } }

    public void SetActive(bool value)
    {
        if (self == value) return;
        bool was = activeInHierarchy;
        self = value;
        if (!was && activeInHierarchy) EngineHost.AwakeTree(this);
        else if (was && !value) EngineHost.StopRoutines(this);
    }

    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    public Component AddComponent(Type type)
    {
        Component c = (Component)Activator.CreateInstance(type, true);
        c.go = this;
        comps.Add(c);
        if (c is MonoBehaviour b && EngineHost.CanAwake(this)) EngineHost.Awake(b);
        return c;
    }

    /// <summary>First component of type T (classes or interfaces), or null.</summary>
    public T GetComponent<T>()
    {
        foreach (Component c in comps) if (c is T t) return t;
        return default(T);
    }

    public T GetComponentInChildren<T>(bool includeInactive = false)
    {
        List<T> l = Collect<T>(includeInactive, true);
        return l.Count > 0 ? l[0] : default(T);
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Collect<T>(includeInactive, false).ToArray(); }

    List<T> Collect<T>(bool inactive, bool first)
    {
        List<T> l = new List<T>();
        if (inactive || activeInHierarchy) Walk(this, inactive, first, l);
        return l;
    }

    static bool Walk<T>(GameObject g, bool inactive, bool first, List<T> l)
    {
        foreach (Component c in g.comps)
            if (c is T t) { l.Add(t); if (first) return true; }
        foreach (Transform k in g.tr.kids)
            if ((inactive || k.go.self) && Walk(k.go, inactive, first, l)) return true;
        return false;
    }

    /// <summary>Active objects only. "A/B" finds B under an active A anywhere; "/A/B" starts at a root.</summary>
    public static GameObject Find(string name)
    {
        bool rooted = name.StartsWith("/");
        string[] p = name.TrimStart('/').Split(new[] { '/' }, 2);
        foreach (GameObject r in EngineHost.Roots)
        {
            GameObject g = Search(r, p, rooted);
            if (g != null) return g;
        }
        return null;
    }

    static GameObject Search(GameObject g, string[] p, bool rootOnly)
    {
        if (!g.self) return null;
        if (g.name == p[0])
        {
            if (p.Length == 1) return g;
            Transform t = g.tr.Find(p[1]);
            if (t != null && t.go.activeInHierarchy) return t.go;
        }
        if (rootOnly) return null;
        foreach (Transform k in g.tr.kids)
        {
            GameObject f = Search(k.go, p, false);
            if (f != null) return f;
        }
        return null;
    }
}
