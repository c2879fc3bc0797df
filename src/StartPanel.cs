/*
 * Title panel whose start button swaps to the boat selection panel and whose daily button opens
 * the reward panel on top. An ad banner and a delayed interstitial are requested at Init. When the
 * scene is reached on the way back from a fight, InitLater skips straight to boat selection and
 * its start action, and may show the unlock panel once.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPanel : UIPanel
{
    Text modeOneText, dailyText;
    Button modeOneBtn, dailyBtn;

    public override void GetCompontents()
    {
        base.GetCompontents();
        modeOneText = transform.Find("StartModeOneBtn/Text").GetComponent<Text>();
        dailyText = transform.Find("DailyBtn/Text").GetComponent<Text>();
        modeOneBtn = transform.Find("StartModeOneBtn").GetComponent<Button>();
        dailyBtn = transform.Find("DailyBtn").GetComponent<Button>();
    }

    public override void Init()
    {
        base.Init();
        modeOneBtn.onClick.AddListener(OnStartBtnClick);
        dailyBtn.onClick.AddListener(OnDailyBtnClick);
        Ads();
    }

    public void Ads()
    {
        AdsController._instance.ShowAdmobBar();
        // The interstitial call runs after a delay of 1 through this.Delay, after the banner has
        // been requested.
        this.Delay(1, () => { AdsController._instance.ShowChaIns();  });
    }

    public override void InitLater()
    {
        base.InitLater();
        if (FightSceneReturnClass.active)
        {
            ShowSelectLevelPanel();
        }
    }

    protected override void AssignText()
    {
        base.AssignText();
        modeOneText.text = DataManager.stringDict[1001];
    }

    protected override void LHide()
    {
        base.LHide();
        AdsController._instance.HideAdmobBar();
    }
    public void OnStartBtnClick()
    {
        UIManager.GetPanelByName(UIPanelEnum.SelectBoatPanel).Show();
        SFXManager.PlayClip(1);
        Hide();
    }

    public void OnDailyBtnClick()
    {
        SFXManager.PlayClip(3);
        UIManager.GetPanelByName(UIPanelEnum.DailyRewardPanel).Show();
    }

    public void ShowSelectLevelPanel()
    {
        UIManager.GetPanelByName(UIPanelEnum.SelectBoatPanel).Show();
        Hide();
        UIManager.GetPanelByName<SelectBoatPanel>(UIPanelEnum.SelectBoatPanel).StartBtnEvent();
        if(FightSceneReturnClass.type == ReturnType.UnLock)
        {
            // Clearing the type before showing UnLockPanel means the panel appears only once per
            // return.
            FightSceneReturnClass.type = ReturnType.Null;
            UIManager.GetPanelByName(UIPanelEnum.UnLockPanel).Show();
        }

    }
}
