// Stand-in for DOTween: the DO shortcut methods and the DOTweenAnimation component.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

/// <summary>Each tween starts from the value the target has when it is created.</summary>
public static class ShortcutExtensions
{
    public static Tweener DOColor(this Image target, Color endValue, float duration)
    {
        Color a = target.color;
        return DOTweenDriver.Start(target, duration, p => target.color = p >= 1f ? endValue : Color.Lerp(a, endValue, p));
    }

    public static Tweener DOColor(this Text target, Color endValue, float duration)
    {
        Color a = target.color;
        return DOTweenDriver.Start(target, duration, p => target.color = p >= 1f ? endValue : Color.Lerp(a, endValue, p));
    }

    public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
    {
        Vector3 a = target.localScale;
        return DOTweenDriver.Start(target, duration, p => target.localScale = p >= 1f ? endValue : Vector3.Lerp(a, endValue, p));
    }

    public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
    {
        Vector3 a = target.position;
        return DOTweenDriver.Start(target, duration, p => target.position = p >= 1f ? endValue : Vector3.Lerp(a, endValue, p));
    }

    public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
    {
        Vector2 a = target.anchoredPosition;
        return DOTweenDriver.Start(target, duration, p => target.anchoredPosition = p >= 1f ? endValue : Vector2.Lerp(a, endValue, p));
    }
}

/// <summary>A colour tween on this object's Image, set up by the host (endValueColor, duration).</summary>
public class DOTweenAnimation : MonoBehaviour
{
    public Color endValueColor = Color.white;
    public float duration = 1f;
    bool played;
    Color startColor;
    Tween tween;

    /// <summary>Replays from the Image colour it had when first played to endValueColor.</summary>
    public void DORestart(bool fromHere = false)
    {
        Image img = GetComponent<Image>();
        if (img == null) return;
        if (!played) { played = true; startColor = img.color; }
        if (tween != null) tween.Kill();
        img.color = startColor;
        tween = img.DOColor(endValueColor, duration);
    }
}
