/*
 * Counts race time in seconds while startRacing is set and formats it as "MM:SS:hh" text. Every
 * frame it pushes the formatted time to the UpdateTimer callback, whether or not the clock is
 * running. LevelController starts the clock at the go signal, reads timer and resulttimerhms for
 * the result, and then calls StopTimer, which also zeroes the count.
 */
using UnityEngine;
using System;

public class BoatTimeController : GoController
{
    public bool startRacing;
    public float timer;

    public Action<string> UpdateTimer;

    /// <summary>
    /// Splits timer into whole seconds and hundredths. For example, 125.437 gives 2 minutes, 5
    /// seconds and 43 hundredths, shown as "02:05:43". Hours are taken out of the minute count but
    /// not shown, so 3725 seconds reads "02:05".
    /// </summary>
    public string timerhms
    {
        get
        {
            int intTimer = (int)timer;
            float seconds = timer - intTimer;
            // The fraction is truncated to whole hundredths and kept as a float, so 0.437 becomes
            // 43.
            seconds = (int)(seconds * 100);
            int hour = intTimer / 3600;
            intTimer -= hour * 3600;
            int minute = intTimer / 60;
            intTimer -= minute * 60;
            string hourStr = hour > 9 ? hour.ToString() : "0" + hour;
            string minuteStr = minute > 9 ? minute.ToString() : "0" + minute;
            string intTimerStr = intTimer > 9 ? intTimer.ToString() : "0" + intTimer;
            string secondsStr = seconds > 9 ? seconds.ToString() : "0" + seconds;
            return minuteStr + ":" + intTimerStr + ":" + secondsStr;
        }
    }

    public string resulttimerhms
    {
        get
        {
            int intTimer = (int)timer;
            // In Survival mode, a whole second count that ends a 30-second block at 29 is rounded
            // up by one. For example, 59.8 seconds counts as 60 and reads "01:00:00".
            if (LevelData.modetype == ModeType.Survival)
            {
                if (intTimer % 30 == 29)
                {
                    intTimer++;
                }
            }
            float seconds = timer - intTimer;
            seconds = (int)(seconds * 100);
            int hour = intTimer / 3600;
            intTimer -= hour * 3600;
            int minute = intTimer / 60;
            intTimer -= minute * 60;
            string hourStr = hour > 9 ? hour.ToString() : "0" + hour;
            string minuteStr = minute > 9 ? minute.ToString() : "0" + minute;
            string intTimerStr = intTimer > 9 ? intTimer.ToString() : "0" + intTimer;
            string secondsStr = seconds > 9 ? seconds.ToString() : "0" + seconds;
            if (LevelData.modetype == ModeType.Survival)
            {
                // Survival results always show "00" hundredths, so the negative fraction left by
                // the round-up above is never displayed.
                secondsStr = "00";
            }
            return minuteStr + ":" + intTimerStr + ":" + secondsStr;
        }
    }

    public void StartTimer()
    {
        startRacing = true;
    }
    public void StopTimer()
    {
        timer = 0;
        startRacing = false;
    }
    private void Update()
    {
        if (startRacing)
        {
            // Time advances only while racing, by each frame's duration.
            timer += Time.deltaTime;
        }
        if (UpdateTimer != null)
        {
            UpdateTimer(timerhms);
        }
    }

}
