// Stand-in for the Unity engine: EngineHost, the player loop driven by the host (scenes, prefabs, lifecycle, triggers, cloning).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine;

public static class EngineHost
{
    /// <summary>Fixed unscaled seconds per frame.</summary>
    public static float step = 0.02f;

    internal static readonly List<GameObject> sceneRoots = new List<GameObject>(), keptRoots = new List<GameObject>();
    internal static bool assetMode, held;
    internal static string pendingScene;
    internal static double time;    // scaled seconds since start
    internal static int frame;

    static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    static readonly List<Object> doomed = new List<Object>();
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
    static bool pendingKey;
    static readonly bool[] pendingButtons = new bool[3];

    const int AWAKE = 0, START = 1, UPDATE = 2, FIXED = 3, LATE = 4, GUI_ = 5, DESTROY = 6, TRIGGER = 7;
    /// <summary>
    /// Only these hooks are ever called in this stub; OnEnable, OnDisable, OnTriggerStay,
    /// OnTriggerExit and the collision messages that Unity also sends never run here.
    /// </summary>
    static readonly string[] hookNames = { "Awake", "Start", "Update", "FixedUpdate", "LateUpdate", "OnGUI", "OnDestroy", "OnTriggerEnter" };
    static readonly Dictionary<Type, MethodInfo[]> hookCache = new Dictionary<Type, MethodInfo[]>();

    /// <summary>SceneManager.LoadScene(name) runs build (lifecycle held while it runs).</summary>
    public static void RegisterScene(string name, Action build) { scenes[name] = build; }

    /// <summary>Resources.Load(path) returns the prefab; build runs once, lazily, in asset mode (outside the scene, no lifecycle).</summary>
    public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; prefabs.Remove(path); }

    /// <summary>Loads a scene now (the first load, before any Frame).</summary>
    public static void LoadScene(string name) { pendingScene = null; Cleanup(); FinishLoad(name); }

    public static void KeyPress() { pendingKey = true; }
    public static void MouseDown(int button) { pendingButtons[button] = true; }

    /// <summary>Current root objects in order: scene roots, then DontDestroyOnLoad ones; inactive included.</summary>
    public static List<GameObject> Roots { get { List<GameObject> l = new List<GameObject>(sceneRoots); l.AddRange(keptRoots); return l; } }

    /// <summary>Starts, FixedUpdate, triggers, Update, coroutines, Invoke timers, LateUpdate, OnGUI, then Destroy()ed objects
    /// are removed and a pending SceneManager.LoadScene finishes. Exceptions from game code propagate.</summary>
    public static void Frame()
    {
        frame++;
        // Scaled time moves by the same fixed step every frame, unlike Unity, where it follows the
        // measured frame time.
        time += step * Time.timeScale;
        Input.key = pendingKey;
        pendingKey = false;
        Array.Copy(pendingButtons, Input.buttons, 3);
        Array.Clear(pendingButtons);
        try
        {
            foreach (MonoBehaviour b in Behaviours(false)) if (Runs(b)) Started(b);
            // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
            // per frame on its own fixed timestep.
            Phase(FIXED);
            Triggers();
            Phase(UPDATE);
            foreach (MonoBehaviour b in Behaviours(false)) RunRoutines(b);
            foreach (MonoBehaviour b in Behaviours(true)) RunTimers(b);
            Phase(LATE);
            Phase(GUI_);
            Cleanup();
            if (pendingScene != null) { string n = pendingScene; pendingScene = null; FinishLoad(n); }
        }
        finally { Input.key = false; Array.Clear(Input.buttons); }
    }

    static void FinishLoad(string name)
    {
        Action build;
        // A scene name that was never registered throws here, unlike Unity, which logs an error
        // and loads nothing.
        if (!scenes.TryGetValue(name, out build)) throw new ArgumentException("Scene '" + name + "' is not registered with EngineHost.RegisterScene.");
        foreach (GameObject g in sceneRoots.ToArray()) DestroyNow(g);
        Cleanup();
        held = true;
        try { build(); } finally { held = false; }
        foreach (MonoBehaviour b in Behaviours(false)) if (!b.destroyed && b.go.activeInHierarchy) Awake(b);
    }

    internal static GameObject Prefab(string path)
    {
        GameObject p;
        Func<GameObject> build;
        if (prefabs.TryGetValue(path, out p) || !prefabBuilders.TryGetValue(path, out build)) return p;
        bool was = assetMode;
        assetMode = true;
        try { p = build(); } finally { assetMode = was; }
        return prefabs[path] = p;
    }

    internal static void RemoveRoot(GameObject g) { if (!sceneRoots.Remove(g)) keptRoots.Remove(g); }
    internal static int RootIndex(GameObject g) { int i = sceneRoots.IndexOf(g); return i >= 0 ? i : keptRoots.IndexOf(g); }

    internal static void Keep(Object target)
    {
        GameObject g = target as GameObject ?? (target as Component)?.go;
        if (g == null) return;
        while (g.tr.par != null) g = g.tr.par.go;
        if (sceneRoots.Remove(g)) keptRoots.Add(g);
    }

    static void Tree(GameObject g, bool all, List<GameObject> into)
    {
        if (!all && !g.self) return;
        into.Add(g);
        foreach (Transform k in g.tr.kids) Tree(k.go, all, into);
    }

    /// <summary>Objects in hierarchy order (roots in order, depth first) under root or in the whole scene; inactive ones only when all.</summary>
    internal static List<GameObject> Objects(bool all, GameObject root = null)
    {
        List<GameObject> l = new List<GameObject>();
        if (root != null) Tree(root, all, l); else foreach (GameObject r in Roots) Tree(r, all, l);
        return l;
    }

    static List<MonoBehaviour> Behaviours(bool all, GameObject root = null)
    {
        List<MonoBehaviour> l = new List<MonoBehaviour>();
        foreach (GameObject g in Objects(all, root)) foreach (Component c in g.comps) if (c is MonoBehaviour b) l.Add(b);
        return l;
    }

    // Lifecycle methods are found by name, any access, most derived declaration first (so an override runs once).
    static MethodInfo[] Hooks(Type t)
    {
        MethodInfo[] h;
        if (hookCache.TryGetValue(t, out h)) return h;
        h = new MethodInfo[hookNames.Length];
        for (int i = 0; i < h.Length; i++) h[i] = FindMethod(t, hookNames[i], i == TRIGGER ? new[] { typeof(Collider) } : Type.EmptyTypes);
        return hookCache[t] = h;
    }

    internal static MethodInfo FindMethod(Type t, string name, Type[] args)
    {
        for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
            if (m != null) return m;
        }
        return null;
    }

    static object Call(MethodInfo m, object target, object[] args)
    {
        try { return m.Invoke(target, args); }
        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
    }

    static void Hook(MonoBehaviour b, int hook, object arg = null)
    {
        MethodInfo m = Hooks(b.GetType())[hook];
        if (m != null && Call(m, b, hook == TRIGGER ? new[] { arg } : null) is IEnumerator e && hook == START) b.StartCoroutine(e);
    }

    internal static bool CanAwake(GameObject g) { return !held && !g.asset && !g.destroyed && g.activeInHierarchy; }
    internal static void Awake(MonoBehaviour b) { if (!b.awoken) { b.awoken = true; Hook(b, AWAKE); } }
    static void Started(MonoBehaviour b) { if (!b.started) { b.started = true; Hook(b, START); } }
    static bool Runs(MonoBehaviour b) { return b.awoken && b.enabled && !b.destroyed && b.go.activeInHierarchy; }

    /// <summary>Awake for every behaviour not yet awoken in the active part of g's tree, in hierarchy order.</summary>
    internal static void AwakeTree(GameObject g)
    {
        if (CanAwake(g)) foreach (MonoBehaviour b in Behaviours(false, g)) if (!b.destroyed && b.go.activeInHierarchy) Awake(b);
    }

    static void Phase(int hook)
    {
        foreach (MonoBehaviour b in Behaviours(false))
        {
            if (Hooks(b.GetType())[hook] == null || !Runs(b)) continue;
            Started(b);
            if (Runs(b)) Hook(b, hook);
        }
    }

    internal static void Step(MonoBehaviour b, Coroutine c)
    {
        if (!c.routine.MoveNext()) { b.routines.Remove(c); return; }
        c.frame = frame;
        c.until = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
    }

    static void RunRoutines(MonoBehaviour b)
    {
        foreach (Coroutine c in b.routines.ToArray())
            if (b.routines.Contains(c) && !b.destroyed && b.go.activeInHierarchy && frame > c.frame && time >= c.until - 1e-6) Step(b, c);
    }

    static void RunTimers(MonoBehaviour b)
    {
        foreach (InvokeTimer t in b.timers.ToArray())
            while (!b.destroyed && b.timers.Contains(t) && time >= t.at - 1e-6)
            {
                if (t.repeat > 0) t.at += t.repeat; else b.timers.Remove(t);
                Call(t.target, b, null);
            }
    }

    internal static void StopRoutines(GameObject g) { foreach (MonoBehaviour b in Behaviours(true, g)) b.routines.Clear(); }

    // Triggers: a SphereCollider against any other enabled collider (a point unless it is a sphere too), once per contact.
    static float Scale(Transform t) { Vector3 s = t.lossyScale; return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }

    static bool Overlap(Collider a, Collider b)
    {
        SphereCollider sa = a as SphereCollider, sb = b as SphereCollider;
        Vector3 pa = sa != null ? a.transform.TransformPoint(sa.center) : a.transform.position;
        Vector3 pb = sb != null ? b.transform.TransformPoint(sb.center) : b.transform.position;
        float r = (sa != null ? sa.radius * Scale(a.transform) : 0f) + (sb != null ? sb.radius * Scale(b.transform) : 0f);
        return Vector3.Distance(pa, pb) < r;
    }

    static void Triggers()
    {
        List<Collider> all = new List<Collider>();
        foreach (GameObject g in Objects(false)) foreach (Component c in g.comps) if (c is Collider k && k.enabled) all.Add(k);
        HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
        List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
        for (int i = 0; i < all.Count; i++)
            for (int j = i + 1; j < all.Count; j++)
            {
                Collider a = all[i], b = all[j];
                // A pair is tested only when at least one side is a SphereCollider. Neither
                // isTrigger nor any Rigidbody is checked, whereas Unity sends OnTriggerEnter only
                // when one collider is a trigger and a Rigidbody takes part. Shapes other than
                // spheres count as the single point of their transform's position.
                if (ReferenceEquals(a.go, b.go) || (!(a is SphereCollider) && !(b is SphereCollider)) || !Overlap(a, b)) continue;
                now.Add((a, b));
                if (!touching.Contains((a, b))) entered.Add((a, b));
            }
        touching = now;
        foreach ((Collider a, Collider b) in entered) { Trigger(a, b); Trigger(b, a); }
    }

    static void Trigger(Collider self, Collider other)
    {
        if (self.destroyed || !self.go.activeInHierarchy) return;
        foreach (Component c in self.go.comps.ToArray())
            if (c is MonoBehaviour b && !b.destroyed && b.awoken) Hook(b, TRIGGER, other);
    }

    internal static void Destroy(Object o)
    {
        // A Transform passed here is silently skipped; Unity also keeps the Transform but logs an
        // error.
        if (!ReferenceEquals(o, null) && !o.destroyed && !(o is Transform) && !doomed.Contains(o)) doomed.Add(o);
    }

    static void Cleanup()
    {
        while (doomed.Count > 0) { Object o = doomed[0]; doomed.RemoveAt(0); DestroyNow(o); }
    }

    static void DestroyNow(Object o)
    {
        if (o.destroyed) return;
        GameObject g = o as GameObject;
        Component c = o as Component;
        foreach (MonoBehaviour b in g != null ? Behaviours(true, g) : new List<MonoBehaviour> { c as MonoBehaviour })
            if (b != null && b.awoken && !b.destroyed) Hook(b, DESTROY);
        if (g == null) { c.go.comps.Remove(c); Dead(c); return; }
        if (g.tr.par != null) g.tr.par.kids.Remove(g.tr); else RemoveRoot(g);
        foreach (GameObject x in Objects(true, g)) { x.destroyed = true; foreach (Component k in x.comps) Dead(k); }
    }

    static void Dead(Component c)
    {
        c.destroyed = true;
        if (c is MonoBehaviour b) { b.routines.Clear(); b.timers.Clear(); }
    }

    /// <summary>Clones the tree and its components' serialized fields (public or [SerializeField], not delegates, like Unity);
    /// references into the original tree point into the clone; lists and arrays get new containers.</summary>
    internal static Object Clone(Object original, Transform parent)
    {
        GameObject src = original as GameObject ?? (original as Component)?.go;
        if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
        Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        GameObject copy = CloneTree(src, map);
        copy.name = src.name + "(Clone)";
        foreach (KeyValuePair<object, object> kv in new List<KeyValuePair<object, object>>(map))
            if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, c.GetType(), map, 0);
        if (parent != null) { copy.tr.par = parent; parent.kids.Add(copy.tr); }
        else
        {
            if (!copy.asset) sceneRoots.Add(copy);
            if (src.tr.par != null) { copy.tr.position = src.tr.position; copy.tr.rotation = src.tr.rotation; }
        }
        AwakeTree(copy);
        return (Object)map[original];
    }

    static GameObject CloneTree(GameObject s, Dictionary<object, object> map)
    {
        GameObject g = new GameObject(s.name, s.tr is RectTransform, false) { self = s.self, tag = s.tag };
        map[s] = g;
        map[s.tr] = g.tr;
        g.tr.lp = s.tr.lp; g.tr.lr = s.tr.lr; g.tr.ls = s.tr.ls; g.tr.hint = s.tr.hint;
        if (s.tr is RectTransform sr) ((RectTransform)g.tr).sizeDelta = sr.sizeDelta;
        foreach (Component c in s.comps)
            if (!(c is Transform))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.comps.Add(n);
                map[c] = n;
            }
        foreach (Transform k in s.tr.kids)
        {
            GameObject kc = CloneTree(k.go, map);
            kc.tr.par = g.tr;
            g.tr.kids.Add(kc.tr);
        }
        return g;
    }

    static bool Serialized(Type t)
    {
        if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t == typeof(object)) return false;
        if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
        if (t.IsArray) return t.GetArrayRank() == 1 && Serialized(t.GetElementType());
        if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0]);
        return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
    }

    static void CopyFields(object from, object to, Type type, Dictionary<object, object> map, int depth)
    {
        for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serialized(f.FieldType))
                    f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
    }

    static object CopyValue(object v, Dictionary<object, object> map, int depth)
    {
        object r;
        if (v == null || v is string || v.GetType().IsValueType) return v;
        if (v is Object) return map.TryGetValue(v, out r) ? r : v;
        if (depth > 10) return null;
        if (v is Array a)
        {
            Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
            for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
            return n;
        }
        r = Activator.CreateInstance(v.GetType(), true);
        if (v is IList list) foreach (object e in list) ((IList)r).Add(CopyValue(e, map, depth + 1));
        else CopyFields(v, r, v.GetType(), map, depth + 1);
        return r;
    }
}
