// Stand-in for the Unity engine: Transform and RectTransform (hierarchy, local/world position, rotation, scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    internal Transform par;
    internal readonly List<Transform> kids = new List<Transform>();
    internal Vector3 lp, ls = Vector3.one;
    internal Quaternion lr = Quaternion.identity;
    internal Vector3? hint;   // last localEulerAngles set, returned while the rotation is unchanged

    public Vector3 localPosition { get { return lp; } set { lp = value; } }
    public Quaternion localRotation { get { return lr; } set { lr = value; hint = null; } }
    public Vector3 localScale { get { return ls; } set { ls = value; } }
    public Vector3 localEulerAngles
    {
        get { return hint ?? lr.eulerAngles; }
        set { lr = Quaternion.Euler(value); hint = value; }
    }

    public Vector3 position
    {
        get { return par == null ? lp : par.TransformPoint(lp); }
        set { lp = par == null ? value : par.InverseTransformPoint(value); }
    }
    public Quaternion rotation
    {
        get { return par == null ? lr : par.rotation * lr; }
        set { localRotation = par == null ? value : Quaternion.Inverse(par.rotation) * value; }
    }
    public Vector3 lossyScale { get { return par == null ? ls : Vector3.Scale(par.lossyScale, ls); } }
    public Vector3 forward { get { return rotation * Vector3.forward; } }

    internal Vector3 TransformPoint(Vector3 p)
    {
        Vector3 q = lp + lr * Vector3.Scale(ls, p);
        return par == null ? q : par.TransformPoint(q);
    }

    internal Vector3 InverseTransformPoint(Vector3 w)
    {
        Vector3 q = Quaternion.Inverse(lr) * ((par == null ? w : par.InverseTransformPoint(w)) - lp);
        return new Vector3(Div(q.x, ls.x), Div(q.y, ls.y), Div(q.z, ls.z));
    }
    static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

    /// <summary>Setting reparents keeping the world position, rotation and scale.</summary>
    public Transform parent { get { return par; } set { SetParent(value, true); } }

    internal void SetParent(Transform p, bool keepWorld)
    {
        if (ReferenceEquals(p, par)) return;
        Vector3 wp = position, ws = lossyScale;
        Quaternion wr = rotation;
        bool was = go.activeInHierarchy;
        if (par != null) par.kids.Remove(this); else EngineHost.RemoveRoot(go);
        par = p;
        if (p != null) p.kids.Add(this); else if (!go.asset) EngineHost.sceneRoots.Add(go);
        if (keepWorld)
        {
            position = wp;
            rotation = wr;
            Vector3 s = p == null ? Vector3.one : p.lossyScale;
            ls = new Vector3(s.x == 0 ? ls.x : ws.x / s.x, s.y == 0 ? ls.y : ws.y / s.y, s.z == 0 ? ls.z : ws.z / s.z);
        }
        if (!was && go.activeInHierarchy) EngineHost.AwakeTree(go);
        else if (was && !go.activeInHierarchy) EngineHost.StopRoutines(go);
    }

    /// <summary>Child by relative path "A/B"; inactive children are found too.</summary>
    public Transform Find(string n)
    {
        Transform t = this;
        foreach (string part in n.Split('/'))
        {
            Transform f = null;
            foreach (Transform k in t.kids) if (k.go.name == part) { f = k; break; }
            if (f == null) return null;
            t = f;
        }
        return t;
    }

    public int childCount { get { return kids.Count; } }
    /// <summary>
    /// An index out of range surfaces as the list's ArgumentOutOfRangeException, whereas Unity
    /// throws a UnityException saying the child is out of bounds.
    /// </summary>
    public Transform GetChild(int index) { return kids[index]; }
    public int GetSiblingIndex() { return par != null ? par.kids.IndexOf(this) : EngineHost.RootIndex(go); }
    public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }
}

/// <summary>anchoredPosition is the x/y of localPosition (anchors and pivot at the parent's centre).</summary>
public sealed class RectTransform : Transform
{
    public Vector2 sizeDelta;
    public Vector2 anchoredPosition
    {
        get { return new Vector2(lp.x, lp.y); }
        set { lp = new Vector3(value.x, value.y, lp.z); }
    }
}
