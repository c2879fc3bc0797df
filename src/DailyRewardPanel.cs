/*
 * Sign-in reward panel: each show has the DailySignIn controller refresh its states and feeds each
 * DailyClass to the DailyReward slot at the same position, with the ad banner up until hide.
 * Claiming a slot signs in, pays its Reward in coins and redraws every slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardPanel : UIPanel
{

    private DailyReward[] dailyRewards;
    private Text titleText;
    public override void GetCompontents()
    {
        base.GetCompontents();
        dailyRewards = transform.GetComponentsInChildren<DailyReward>();
        titleText = transform.Find("Back/Title").GetComponent<Text>();

        for (int i = 0; i < dailyRewards.Length; i++)
            dailyRewards[i].onClick = OnDailyRewardClick;

        transform.Find("Back/CloseBtn").GetComponent<Button>().onClick.AddListener(OnCloseBtnClick);
    }


    protected override void LShow()
    {
        base.LShow();
        UpdateInfo();
        AdsController._instance.ShowAdmobBar();
    }

    protected override void LHide()
    {
        base.LHide();
        AdsController._instance.HideAdmobBar();
    }

    public void UpdateInfo()
    {
        DailySignIn control = GoManager.GetControllerByName<DailySignIn>(GoControlEnum.DailyControler);
        control.UpdateDailyState();
        DailyClass[] dailies = control.dailyClass;
        for (int i=0;i<dailyRewards.Length;i++)
        {
            // Slots pair with dailies by position, so the child order in the hierarchy must match
            // the controller's array order.
            dailyRewards[i].UpdateInfo(dailies[i]);
        }
    }

    public void OnDailyRewardClick(DailyClass daily)
    {
        SFXManager.PlaySFX(0);
        GoManager.GetControllerByName<DailySignIn>(GoControlEnum.DailyControler).SignIn();
        DataManager.player.GetCoin(daily.Reward);
        UpdateInfo();
    }

    private void OnDestroy()
    {
        for (int i = 0; i < dailyRewards.Length; i++)
            dailyRewards[i].onClick -= OnDailyRewardClick;
    }

    protected override void AssignText()
    {
        base.AssignText();
        titleText.text = DataManager.stringDict[1004];
    }

    public override void Adapt()
    {
        base.Adapt();
        // Above a Ratio of 1.99 the second entry of the base imagelist shrinks to 85%.
        if (SellerioKit.Ratio > 1.99f)
        {
            imagelist[1].transform.localScale = Vector3.one * 0.85f;
        }
    }
}
