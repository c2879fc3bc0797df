/*
 * Flies a row of coin images from a start rect to a target rect in three phases and ignores new
 * requests until the current run resets. Each coin is placed at the start point, then fanned out
 * sideways, then reparented beside the target and tweened onto it, and finally returned to this
 * object and hidden at zero scale.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class AddGoldTween : MonoBehaviour {

    /// <summary>
    /// Static handle set to whichever instance ran Awake last.
    /// </summary>
    public static AddGoldTween addgoldtween;
    public List<RectTransform> GoldsRect;

    /// <summary>
    /// Cleared when a run starts and set back only by the final callback, so calls made in between
    /// do nothing.
    /// </summary>
    public bool canstart = true;


    private void Awake()
    {
        addgoldtween = this;
    }

    public void StartTween(RectTransform InitTrans, RectTransform TargetTransform)
    {
        if (canstart)
        {
            canstart = false;
            for (int i = 0; i < GoldsRect.Count; i++)
            {
                GoldsRect[i].localScale = Vector3.one;
                GoldsRect[i].position = InitTrans.position;
                // Fans the coins out by 20 px per index around index 5: index 0 shifts by -100,
                // index 5 stays put, index 7 shifts by +40, each over 0.2 s.
                GoldsRect[i].DOAnchorPos(new Vector2(GoldsRect[i].anchoredPosition.x + (i-5)*20, GoldsRect[i].anchoredPosition.y), 0.2f);
            }
            this.NewDelay(0.2f, () => {
                for (int i = 0; i < GoldsRect.Count; i++)
                {
                    // Reparenting under the target's parent puts the coin's anchoredPosition in
                    // the same space as the target's, so tweening to that value lands on it.
                    GoldsRect[i].parent = TargetTransform.parent;
                    GoldsRect[i].DOAnchorPos(TargetTransform.anchoredPosition, Random.Range(0.5f, 1f));
                }
            });
            this.NewDelay(1f, () => {
                for (int i = 0; i < GoldsRect.Count; i++)
                {
                    // Moving the coins back under this object and scaling them to zero is what
                    // readies them for the next StartTween.
                    GoldsRect[i].parent = this.transform;
                    GoldsRect[i].localScale = Vector3.zero;
                }
                canstart = true;
            });
        }
    }
}
