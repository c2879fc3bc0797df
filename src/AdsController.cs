// Stand-in for the ad network, which cannot be had here: ads only log, and rewarded videos count as watched.
using UnityEngine;

/// <summary>
/// Banner, interstitial, rate page and rewarded videos; a video pays through the game's own code.
/// </summary>
public class AdsController
{
    public static AdsController _instance = new AdsController();

    public void ShowAdmobBar()
    {
        Debug.Log("Ads: banner shown");
    }

    public void HideAdmobBar()
    {
    }

    public void ShowChaIns()
    {
        Debug.Log("Ads: interstitial shown");
    }

    public void ShowInsert()
    {
        Debug.Log("Ads: interstitial shown");
    }

    public void ShowRate()
    {
        Debug.Log("Ads: rate page shown");
    }

    public void ShowVedio(VedioType type, int amount)
    {
        Debug.Log("Ads: rewarded video watched (" + type + ", " + amount + ")");
        switch (type)
        {
            case VedioType.Coin:
                DataManager.player.GetCoin(amount);
                break;
            case VedioType.ResultDouble:
                // The result's reward was paid already, so paying it again doubles it.
                DataManager.player.GetCoin(amount);
                UIManager.GetPanelByName<GameResultPanel>(UIPanelEnum.GameResultPanel).GetDouble();
                break;
        }
    }
}
