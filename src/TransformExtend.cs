/*
 * Extension that destroys every child GameObject of a transform and returns the parent so calls
 * can be chained.
 */
using UnityEngine;

public static class TransformExtend
{

    public static Transform ClearChild(this Transform parent)
    {
        foreach (Transform child in parent)
        {
            // Destroy takes effect at the end of the frame, so the children still count during the
            // current frame.
            UnityEngine.Object.Destroy(child.gameObject);
        }
        return parent;
    }

}
