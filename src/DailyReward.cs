/*
 * Draws one day slot of the sign-in rewards from a DailyClass and reports clicks on claimable days
 * through the onClick delegate, which DailyRewardPanel assigns.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

public class DailyReward : MonoBehaviour
{

    public Image btnImg;
    public Text dayText;
    public Image rewardGotImg;
    public Text getText;
    public Action<DailyClass> onClick;
    public DailyClass daily;

    public Sprite togetBtnSprite;
    public Sprite normalBtnSprite;

    public void UpdateInfo(DailyClass daily)
    {
        this.daily = daily;
        dayText.gameObject.SetActive(daily.state == DailyRewradState.Lock);
        rewardGotImg.gameObject.SetActive(daily.state == DailyRewradState.Got);
        getText.gameObject.SetActive(daily.state == DailyRewradState.ToGet);
        getText.text = DataManager.stringDict[1005];
        // The day label's text id is offset by the slot index, e.g. index 2 reads id 1008.
        dayText.text = DataManager.stringDict[1006+daily.index];
        btnImg.sprite = daily.state == DailyRewradState.ToGet ?togetBtnSprite:normalBtnSprite;
    }

    public void OnClick()
    {
        // Clicks on Lock or Got slots are ignored.
        if (onClick != null && daily.state==DailyRewradState.ToGet)
            onClick(daily);
    }
}
