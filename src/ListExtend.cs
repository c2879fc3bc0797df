/*
 * Sets the same position or scale on every element of a list of Transforms or RectTransforms,
 * walking the list by index. An empty list changes nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ListExtend
{

    /// <summary>
    /// 将ui元素的位置全部设置为指定值
    /// </summary>
    /// <param name="list"></param>
    /// <param name="anchorpos"></param>
    public static void AllToAnchorPos(this List<RectTransform> list, Vector2 anchorpos)
    {
        // anchoredPosition is measured from each element's anchors, so elements with different
        // anchors end up in different visible spots.
        for (int i = 0; i < list.Count; i++)
        {
            list[i].anchoredPosition = anchorpos;
        }
    }

    public static void AllToLocalPostion(this List<RectTransform> list, Vector3 pos)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].localPosition = pos;
        }
    }

    /// <summary>
    /// position is in world space, unlike localPosition, which is relative to each element's
    /// parent.
    /// </summary>
    public static void AllToPostion(this List<RectTransform> list, Vector3 pos)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].position = pos;
        }
    }

    /// <summary>
    /// Separate Transform overloads are needed because a List&lt;RectTransform&gt; cannot be passed
    /// as a List&lt;Transform&gt;.
    /// </summary>
    public static void AllToLocalPostion(this List<Transform> list, Vector3 pos)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].localPosition = pos;
        }
    }

    public static void AllToPostion(this List<Transform> list, Vector3 pos)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].position = pos;
        }
    }

    /// <summary>
    /// This sets localScale, so the visible size still depends on each parent's scale.
    /// </summary>
    public static void AllToScale(this List<Transform> list, Vector3 scale)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].localScale = scale;
        }
    }

    public static void AllToScale(this List<RectTransform> list, Vector3 scale)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].localScale = scale;
        }
    }
}
