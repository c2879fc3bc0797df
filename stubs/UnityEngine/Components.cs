// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (coroutines, Invoke) and the built-in components the game uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Component : Object
{
    internal GameObject go;
    public GameObject gameObject { get { return go; } }
    public Transform transform { get { return go.tr; } }
    public override string name { get { return go.name; } set { go.name = value; } }
    public string tag { get { return go.tag; } set { go.tag = value; } }
    public T GetComponent<T>() { return go.GetComponent<T>(); }
    public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public sealed class Coroutine
{
    internal IEnumerator routine;
    internal int frame;         // frame of the last step; it resumes on a later frame
    internal double until;      // scaled time for WaitForSeconds
}

public sealed class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

internal sealed class InvokeTimer
{
    internal string method;
    internal MethodInfo target;
    internal double at;
    internal float repeat = -1f;
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;
    internal readonly List<Coroutine> routines = new List<Coroutine>();
    internal readonly List<InvokeTimer> timers = new List<InvokeTimer>();

    /// <summary>Runs the routine up to its first yield now. yield return null = next frame; WaitForSeconds = scaled time.</summary>
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        if (destroyed || !go.activeInHierarchy)
        {
            Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + go.name + "' is inactive!");
            return null;
        }
        Coroutine c = new Coroutine { routine = routine };
        routines.Add(c);
        EngineHost.Step(this, c);
        return c;
    }

    public void StopAllCoroutines() { routines.Clear(); }

    public void Invoke(string methodName, float time) { AddTimer(methodName, time, -1f); }
    public void InvokeRepeating(string methodName, float time, float repeatRate) { AddTimer(methodName, time, repeatRate); }
    public void CancelInvoke(string methodName) { timers.RemoveAll(t => t.method == methodName); }

    void AddTimer(string methodName, float time, float repeat)
    {
        MethodInfo m = EngineHost.FindMethod(GetType(), methodName, Type.EmptyTypes);
        if (m == null) { Console.Error.WriteLine("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called."); return; }
        timers.Add(new InvokeTimer { method = methodName, target = m, at = EngineHost.time + time, repeat = repeat });
    }
}

public class Camera : Behaviour
{
    public float fieldOfView = 60f;

    /// <summary>The first enabled Camera on an active object tagged "MainCamera".</summary>
    public static Camera main
    {
        get
        {
            foreach (GameObject g in EngineHost.Objects(false))
                if (g.tag == "MainCamera") { Camera c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
            return null;
        }
    }

    /// <summary>Perspective projection looking along the camera's forward; z is the depth in world units.</summary>
    public Vector3 WorldToScreenPoint(Vector3 p)
    {
        // This projection is always perspective in this stub, unlike Unity, which also projects
        // for orthographic cameras.
        Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
        float f = Screen.height * 0.5f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
        float z = v.z == 0 ? 1e-6f : v.z;
        return new Vector3(Screen.width * 0.5f + v.x / z * f, Screen.height * 0.5f + v.y / z * f, v.z);
    }
}

public class Collider : Component
{
    public bool enabled = true;
    public bool isTrigger;
}

public class SphereCollider : Collider
{
    public float radius = 0.5f;
    public Vector3 center;
}

public class MeshRenderer : Component
{
    public bool enabled = true;
    [SerializeField] Material sharedMat;
    bool own;
    /// <summary>Like Unity, the first read gives this renderer its own copy of the material.</summary>
    public Material material
    {
        get { if (!own && sharedMat != null) { sharedMat = new Material(sharedMat); own = true; } return sharedMat; }
        set { sharedMat = value; own = false; }
    }
}

public class Animator : Behaviour
{
    /// <summary>The clip playing on layer 0 (set by the host).</summary>
    public AnimationClip currentClip;
    public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
    {
        return layerIndex == 0 && currentClip != null ? new[] { new AnimatorClipInfo { clip = currentClip } } : new AnimatorClipInfo[0];
    }
}

public struct AnimatorClipInfo
{
    public AnimationClip clip;
}

/// <summary>Plays in unscaled time; a non-looping clip stops with time == clip.length.</summary>
public class AudioSource : MonoBehaviour
{
    public AudioClip clip;
    public float volume = 1f;
    public bool loop;
    public bool playOnAwake = true;
    public float time { get; set; }
    public bool isPlaying { get; private set; }

    public void Play() { time = 0f; isPlaying = clip != null; }
    /// <summary>
    /// PlayOneShot does nothing in this stub, unlike Unity, where it plays the given clip once.
    /// </summary>
    public void PlayOneShot(AudioClip clip) { }

    void Awake() { if (playOnAwake) Play(); }

    void Update()
    {
        if (!isPlaying) return;
        if (clip == null) { isPlaying = false; return; }
        time += Time.unscaledDeltaTime;
        if (time < clip.length) return;
        if (loop && clip.length > 0f) time %= clip.length;
        else { time = clip.length; isPlaying = false; }
    }
}

public static class GUI
{
    /// <summary>
    /// Label draws nothing in this stub, unlike Unity, which draws the text inside position when it
    /// is called from OnGUI.
    /// </summary>
    public static void Label(Rect position, string text) { }
}
