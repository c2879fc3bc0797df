/*
 * Persistent countdown that ticks once a second, keeps minutes and seconds in PlayerPrefs, and
 * sets the static cangetreward flag at 0:00. ReSetTime restarts it at 10:30.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {

    public static int min = 0;
    public static int second;
    public static bool cangetreward;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        min = PlayerPrefs.GetInt("min");
        second = PlayerPrefs.GetInt("second");
        cangetreward = false;
        // The first tick runs immediately, then one runs every second.
        InvokeRepeating("SubTime", 0, 1);
    }


    public void SubTime()
    {
        second--;

        // The clamp keeps seconds at 0 once the time is out, so later ticks keep setting
        // cangetreward.
        second = Mathf.Clamp(second, 0, 60);

        // When seconds reach 0 with minutes left, the same tick rolls over to 59, so 1:01 becomes
        // 0:59 and 1:00 is never shown. Values are saved only at these rollovers.
        if (second == 0)
        {
            if (min == 0)
            {
                cangetreward = true;
            }
            else
            {
                min--;
                min = Mathf.Clamp(min, 0, 60);
                second = 59;
            }

            PlayerPrefs.SetInt("min", min);
            PlayerPrefs.SetInt("second", second);
        }
    }


    public static void ReSetTime()
    {
        min = 10;
        second = 30;
        PlayerPrefs.SetInt("min", min);
        PlayerPrefs.SetInt("second", second);
        cangetreward = false;
    }

}
