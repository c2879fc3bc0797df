/*
 * Header bar showing the player's coin and star totals, with buttons to request a coin video and
 * to open settings. After InitLater draws the values once, the player's getCoinAction callback
 * redraws them.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopPanel : UIPanel
{
    Text coinText, starText;
    Button plusBtn, settingBtn;

    public override void GetCompontents()
    {
        coinText = transform.Find("Coin/Value").GetComponent<Text>();
        starText = transform.Find("Star/Value").GetComponent<Text>();
        plusBtn = transform.Find("PlusBtn").GetComponent<Button>();
        settingBtn = transform.Find("SettingBtn").GetComponent<Button>();
    }

    public override void Init()
    {
        plusBtn.onClick.AddListener(OnPlusBtnClick);
        settingBtn.onClick.AddListener(OnSettingBtnClick);
    }

    public override void GetCompontentsLater()
    {
        base.GetCompontentsLater();
        // Plain assignment replaces whatever handler getCoinAction held before; OnDestroy removes
        // this one again.
        DataManager.player.getCoinAction = UpdateInfo;
    }

    public override void InitLater()
    {
        UpdateInfo();
    }

    void UpdateInfo()
    {
        coinText.text = DataManager.player.Coin.ToString();
        starText.text = DataManager.player.Star.ToString();
    }

    public void OnPlusBtnClick()
    {
        SFXManager.PlayClip(3);
        // Asks the ad controller for a video of the Coin type, passing 200.
        AdsController._instance.ShowVedio(VedioType.Coin, 200);
    }

    public void OnSettingBtnClick()
    {
        SFXManager.PlayClip(3);
        UIManager.GetPanelByName(UIPanelEnum.SettingPanel).Show();
    }

    void OnDestroy()
    {
        DataManager.player.getCoinAction -= UpdateInfo;
    }
}
