/*
 * End-of-race screen. LevelController.GetResult calls Show(result), which hides the GameInfo,
 * Option and MiniMap panels and fills in stars, complete or fail, rank, time, reward and best
 * time. It also re-enables the double-reward button and shows banner and interstitial ads. When
 * the panel hides, LHide brings those three panels back and hides the banner. Replay and Next
 * restart through LevelController before hiding, and Back loads the start scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameResultPanel : UIPanel
{
    Image[] stars;
    Image completeImg;
    Image failImg;
    Image[] medalImgs;
    Text rankValueText;
    Text timeValueText;
    public Text rewardValueText;
    Text bestValueText;


    Image backBtnImg;
    Image replayBtnImg;
    Image nextBtnImg;

    Image doubleBtnImg;

    public override void GetCompontents()
    {
        base.GetCompontents();
        stars = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            stars[i] = transform.Find("Back/Stars/Star" + (i + 1) + "/Star").GetComponent<Image>();
        }
        completeImg = transform.Find("Back/Complete").GetComponent<Image>();
        failImg = transform.Find("Back/Fail").GetComponent<Image>();
        // Every Image under Medals is collected, and UpdateInfo tints only the first three in
        // hierarchy order.
        medalImgs = transform.Find("Back/ResultInfo/Medals").GetComponentsInChildren<Image>();
        rankValueText = transform.Find("Back/ResultInfo/Rank/Value").GetComponent<Text>();
        timeValueText = transform.Find("Back/ResultInfo/Time/Value").GetComponent<Text>();
        rewardValueText = transform.Find("Back/ResultInfo/Reward/Value").GetComponent<Text>();
        bestValueText = transform.Find("Back/ResultInfo/Best/Value").GetComponent<Text>();

        backBtnImg = transform.Find("Back/Btns/Back").GetComponent<Image>();
        replayBtnImg = transform.Find("Back/Btns/Replay").GetComponent<Image>();
        nextBtnImg = transform.Find("Back/Btns/Next").GetComponent<Image>();
        doubleBtnImg = transform.Find("Back/ResultInfo/Reward/Value/GoldIcon/DoubleGetBtn").GetComponent<Image>();

        doubleBtnImg.GetComponent<Button>().onClick.AddListener(OnDoubleBtnClick);
        backBtnImg.GetComponent<Button>().onClick.AddListener(OnBackBtnClick);
        replayBtnImg.GetComponent<Button>().onClick.AddListener(OnRePlayBtnClick);
        nextBtnImg.GetComponent<Button>().onClick.AddListener(OnNextBtnClick);
    }

    public void OnDoubleBtnClick()
    {
        // The button disappears at once, so the reward can be requested only once per showing, and
        // Show turns it back on. The reward text is parsed to an integer and passed with the video
        // request.
        doubleBtnImg.gameObject.SetActive(false);
        AdsController._instance.ShowVedio(VedioType.ResultDouble, rewardValueText.text.ToInt());
    }

    public void GetDouble()
    {
        // Only the displayed value changes here; for example, "150" becomes "300".
        rewardValueText.text = (rewardValueText.text.ToInt() * 2).ToString();
    }

    public void OnBackBtnClick()
    {
        LevelController lc = GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController);
        lc.ReturnStartScene();
    }

    public void OnRePlayBtnClick()
    {
        LevelController lc = GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController);
        // Replay resets the same level.
        lc.ResetGame();
        Hide();
    }

    public void OnNextBtnClick()
    {
        LevelController lc = GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController);
        // Next moves LevelData to the following levelid and resets onto it.
        lc.NextLevel();
        Hide();
    }

    protected override void LHide()
    {
        base.LHide();
        UIManager.GetPanelByName(UIPanelEnum.GameInfoPanel).Show();
        UIManager.GetPanelByName(UIPanelEnum.OptionPanel).Show();
        UIManager.GetPanelByName(UIPanelEnum.MiniMapPanel).Show();
        AdsController._instance.HideAdmobBar();
    }

    public void Show(GameResult result)
    {
        UIManager.GetPanelByName(UIPanelEnum.GameInfoPanel).Hide();
        UIManager.GetPanelByName(UIPanelEnum.OptionPanel).Hide();
        UIManager.GetPanelByName(UIPanelEnum.MiniMapPanel).Hide();
        Show();
        UpdateInfo(result);
        doubleBtnImg.gameObject.SetActive(true);
        AdsController._instance.ShowAdmobBar();
        AdsController._instance.ShowInsert();
    }

    public void UpdateInfo(GameResult result)
    {
        //Award Star
        for (int i = 0; i < 3; i++)
        {
            // Star i shows when i < result.Star, so Star = 2 shows the first two and 0 shows none.
            stars[i].gameObject.SetActive(i < result.Star);
        }
        //Complete Fail
        completeImg.gameObject.SetActive(result.Complete);
        failImg.gameObject.SetActive(!result.Complete);
        //value
        rankValueText.text = DataManager.stringDict[1020 + result.rank];
        timeValueText.text = result.time.ToString();
        rewardValueText.text = result.Reward.ToString();
        // The best-time row is hidden in Survival mode.
        bestValueText.transform.parent.gameObject.SetActive(!(LevelData.modetype == ModeType.Survival));
        bestValueText.text = LevelData.mode.besttime_str;
        for (int i = 0; i < 3; i++)
        {
            // The medal matching the rank is fully opaque and the others are drawn at 30% alpha. A
            // rank above 3 dims all three.
            medalImgs[i].color = result.rank == i + 1 ? Color.white : new Color(1f, 1f, 1f, 0.3f);
        }
    }
}
