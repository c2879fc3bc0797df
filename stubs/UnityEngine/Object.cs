// Stand-in for the Unity engine: Object (null-when-destroyed, Destroy, Instantiate) and the attributes the game uses.
using System;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    string objectName = "";

    public virtual string name { get { return objectName; } set { objectName = value; } }

    static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
    public static implicit operator bool(Object o) { return !Dead(o); }
    public static bool operator ==(Object a, Object b) { bool da = Dead(a), db = Dead(b); return da || db ? da && db : ReferenceEquals(a, b); }
    public static bool operator !=(Object a, Object b) { return !(a == b); }
    public override bool Equals(object other) { return ReferenceEquals(this, other); }
    public override int GetHashCode() { return base.GetHashCode(); }
    public override string ToString() { return name + " (" + GetType().FullName + ")"; }

    /// <summary>Removes the object (a GameObject with its children, or one component) at the end of the frame.</summary>
    public static void Destroy(Object obj) { EngineHost.Destroy(obj); }
    public static void DontDestroyOnLoad(Object target) { EngineHost.Keep(target); }
    public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Clone(original, null); }
    public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)EngineHost.Clone(original, parent); }
}

[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
[AttributeUsage(AttributeTargets.Field)]
public sealed class RangeAttribute : Attribute
{
    public readonly float min, max;
    public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
}
[AttributeUsage(AttributeTargets.Class)]
public sealed class AddComponentMenu : Attribute
{
    /// <summary>
    /// The menu name is dropped; in Unity the attribute only places the component in the editor's
    /// Add Component menu.
    /// </summary>
    public AddComponentMenu(string menuName) { }
}
