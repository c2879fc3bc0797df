/*
 * Counts down a single delay and invokes its callback once when the delay runs out.
 */
using UnityEngine;

/// <summary>
/// 驱动DelayExtend实现 delay（一些 void）的逻辑功能
/// </summary>
public class DelayEventHandler : MonoBehaviour
{
    public delegate void OnTimeOverEventHandler();
    private OnTimeOverEventHandler onTimerOver;
    private float timer;
    private bool start;
    public void Delay(float timer_, OnTimeOverEventHandler ontimerOverEvent)
    {
        timer = timer_;
        onTimerOver = ontimerOverEvent;
        // A new call replaces any pending delay. A delay of zero or less never fires, because
        // Update requires a positive timer.
        if(timer > 0)
        {
            start = true;
        }
    }

    private void Update()
    {

        if(start && timer > 0 && onTimerOver!=null)
        {
            timer -= Time.deltaTime;
            if(timer <= 0)
            {
                // Cleared before the callback so the callback can call Delay again to schedule
                // another delay.
                start = false;
                onTimerOver();
            }
        }
    }

}
