/*
 * Survival countdown: StartTimeInvoke ticks SubTimeOnSecond once per second, and every 30 ticks
 * the last boat is eliminated through SurvivalModeController. Digits show only for the final five
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalPanel : UIPanel {
    private Text countDownText;
    private bool active;
    private int timer = 30;
    public override void GetCompontents() {
        base.GetCompontents();
        countDownText = transform.Find("CountDownText").GetComponent<Text>();
    }

    public void StartTimeInvoke() {
        active = true;
        // Starts at 31 because the first tick fires immediately and brings it to 30, so the first
        // elimination comes 30 seconds later.
        timer = 31;
        InvokeRepeating("SubTimeOnSecond", 0, 1f);
    }

    public void CancelTimeInvoke() {
        active = false;
        countDownText.text = string.Empty;
        CancelInvoke("SubTimeOnSecond");
    }

    void SubTimeOnSecond() {
        if (active) {
            timer--;
            if (timer <= 5) {
                countDownText.text = timer.ToString();
            } else {
                countDownText.text = string.Empty;
            }
            if (timer == 0) {
                // Resets for another 30-second round instead of stopping.
                timer = 30;
                GoManager.GetControllerByName<SurvivalModeController>(GoControlEnum.SurvivalModeController).EliminateLast();
            }
        }
    }
}
