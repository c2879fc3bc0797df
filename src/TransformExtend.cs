using UnityEngine;

public static class TransformExtend
{

    public static Transform ClearChild(this Transform parent)
    {
        foreach (var child in parent)
        {
            // Destroy takes effect at the end of the frame, so the children are still counted
            // until then.
            UnityEngine.Object.Destroy(((Transform)child).gameObject);
        }
        return parent;
    }

}
