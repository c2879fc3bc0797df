/*
 * Animates a Text holding an integer toward a target in up to 50 steps of 0.02 s, using a
 * coroutine on the Text, then runs a one-shot completion callback. targetvalue and oncomplete are
 * static and shared by every Text, so OnComplete must be chained before TextChangeTween, and a
 * tween started on another Text replaces the target of one still running.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public static class TextExtend
{

    //改变文本的方法
    public static Text TextChangeTween(this Text text, int value)
    {

        //值和之前的值不同时，赋值并开启协程
        if (text.text.ToInt() != value)
        {
            targetvalue = value;
            // Stops an earlier tween on the same Text so that two coroutines never write to it at
            // once.
            text.StopAllCoroutines();
            text.StartCoroutine(ChangeGoldText(text));
        }

        return text;
    }


    public static int targetvalue;//中间值
    public static OnCompleteEventHandler oncomplete; //渐变后要干的事

    /// <summary>
    /// 改变文字值的协程
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static IEnumerator ChangeGoldText(Text text)
    {
        //原始值
        int nowvalue = int.Parse(text.text);
        int difference = targetvalue - nowvalue;

        if (difference != 0)
        {

            if (difference > 0)
            {
                for (int i = 0; i < 50; i++)
                {
                    yield return new WaitForSeconds(0.02f);
                    // The step is a fiftieth of the gap, with a minimum of 2. From 0 to 1000 it is
                    // 20 and finishes on step 50. From 0 to 30 it is 2 and stops after 15 steps.
                    // From 0 to 75 it is 1, ends at 50, and the final assignment jumps to 75.
                    int offset = difference / 50;
                    if (offset == 0)
                    {
                        offset = 2;
                    }
                    nowvalue += offset;
                    // Breaks before writing, so a value past the target is never displayed.
                    if (nowvalue >= targetvalue)
                    {
                        break;
                    }
                    text.text = nowvalue.ToString();
                }

            }
            else
            {
                for (int i = 0; i < 50; i++)
                {
                    yield return new WaitForSeconds(0.02f);
                    int offset = Mathf.Abs(difference) / 50;
                    if (offset == 0)
                    {
                        offset = 2;
                    }
                    nowvalue -= offset;
                    if (nowvalue <= targetvalue)
                    {
                        break;
                    }
                    text.text = nowvalue.ToString();
                }
            }

        }

        // Runs even when the loop breaks early or no change was needed, so the text always ends
        // exactly at the target.
        text.text = targetvalue.ToString();
        if (oncomplete != null)
        {
            oncomplete();
            // Cleared after the call, so each callback runs once.
            oncomplete = null;
        }

    }

    /// <summary>
    /// 下一次为oncomplete赋值的方法
    /// </summary>
    /// <param name="text"></param>
    /// <param name="onCompleteEventHandler"></param>
    /// <returns></returns>
    public static Text OnComplete(this Text text, OnCompleteEventHandler onCompleteEventHandler)
    {
        // Stored for whichever tween finishes next, not only for this Text.
        oncomplete = onCompleteEventHandler;
        return text;
    }
    public delegate void OnCompleteEventHandler();

}
