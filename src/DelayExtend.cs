/*
 * Offers two ways to run code after a wait. Delay goes through the single DelayEventHandler on the
 * GameObject, so a second call replaces the pending one. NewDelay starts a separate coroutine for
 * each call, so several delays can run at once, each with its own callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;



public static class DelayExtend
{
    /// <summary>
    /// 获取 DelayEventHanDler
    /// </summary>
    /// <param name="behaviour"></param>
    /// <returns></returns>
    public static DelayEventHandler GetDelayEventHandler(this MonoBehaviour behaviour)
    {
        DelayEventHandler delayhandler = behaviour.GetComponent<DelayEventHandler>();
        if(delayhandler == null)
        {
            // Added on first use, so later calls on the same GameObject reuse this handler.
            delayhandler = behaviour.gameObject.AddComponent<DelayEventHandler>();
        }
        return delayhandler;
    }

    /// <summary>
    /// Void的 延时情况Timeover时执行一些逻辑
    /// </summary>
    /// <param name="behaviour"></param>
    /// <param name="timer"></param>
    /// <param name="onTimerOverHandler"></param>
    /// <returns></returns>
    public static MonoBehaviour Delay(this MonoBehaviour behaviour, float timer,DelayEventHandler.OnTimeOverEventHandler onTimerOverHandler)
    {
        behaviour.GetDelayEventHandler().Delay(timer, onTimerOverHandler);
        return behaviour;
    }

    /***
   * 通过延时 event委托
   * @param seconds 等待时间
   * @param delayEvent 延时事件
   */
    public static void NewDelay<T>(this T selfBehaviour, float seconds, System.Action delayEvent) where T : MonoBehaviour
    {
        // The coroutine runs on selfBehaviour, so it stops if that object is deactivated or
        // destroyed before the wait ends.
        selfBehaviour.StartCoroutine(DelayEvent(seconds, delayEvent));
    }

    public static IEnumerator DelayEvent(float seconds, System.Action delayEvent)
    {
        // WaitForSeconds counts scaled time, so Time.timeScale stretches or pauses the wait.
        yield return new WaitForSeconds(seconds);
        delayEvent();
    }

}
