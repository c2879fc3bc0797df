// Stand-in for DOTween: tweens, their settings and the hidden driver that ticks them.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening;

public delegate void TweenCallback();

public abstract class Tween
{
    internal Object target;
    internal float duration, elapsed;
    internal bool unscaled, dead;
    internal Action<float> apply;   // progress 0..1; 1 sets the exact end value
    internal TweenCallback onComplete;

    internal void Kill() { dead = true; DOTweenDriver.tweens.Remove(this); }
}

public class Tweener : Tween { }

public static class TweenSettingsExtensions
{
    public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    /// <summary>true: advance in unscaled time (ignores Time.timeScale).</summary>
    public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
}

/// <summary>Lives on "[DOTween]" (kept across scene loads); its Update advances every running tween linearly.</summary>
internal sealed class DOTweenDriver : MonoBehaviour
{
    internal static readonly List<Tween> tweens = new List<Tween>();
    static DOTweenDriver instance;

    internal static Tweener Start(Object target, float duration, Action<float> apply)
    {
        if (instance == null)
        {
            GameObject go = new GameObject("[DOTween]");
            instance = go.AddComponent<DOTweenDriver>();
            DontDestroyOnLoad(go);
        }
        Tweener t = new Tweener { target = target, duration = duration, apply = apply };
        tweens.Add(t);
        return t;
    }

    void Update()
    {
        foreach (Tween t in tweens.ToArray())
        {
            if (t.dead) continue;
            if (t.target == null) { t.Kill(); continue; }
            t.elapsed += t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (t.elapsed < t.duration - 1e-5f) { t.apply(t.elapsed / t.duration); continue; }
            t.apply(1f);
            t.Kill();
            if (t.onComplete != null) t.onComplete();
        }
    }
}
