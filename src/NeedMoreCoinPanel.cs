/*
 * Coin-shortage prompt: OK asks AdsController for a Coin-type video with 200 as its argument and
 * closes, close just dismisses, and the ad banner stays up while the panel is open.
 */
using UnityEngine.UI;

public class NeedMoreCoinPanel : UIPanel
{
    private Text des;

    public override void GetCompontents()
    {
        base.GetCompontents();
        des = transform.Find("Back/Des").GetComponent<Text>();
        transform.Find("Back/OKBtn").GetComponent<Button>().onClick.AddListener(OnOKBtnClick);
        transform.Find("Back/CloseBtn").GetComponent<Button>().onClick.AddListener(OnCloseBtnClick);

        // The _E buttons are a second set wired to the same handlers, so either set works.
        transform.Find("Back/OKBtn_E").GetComponent<Button>().onClick.AddListener(OnOKBtnClick);
        transform.Find("Back/CloseBtn_E").GetComponent<Button>().onClick.AddListener(OnCloseBtnClick);
    }

    public void OnOKBtnClick()
    {
        AdsController._instance.ShowVedio(VedioType.Coin, 200);
        Hide();
    }

    protected override void LShow()
    {
        base.LShow();
        AdsController._instance.ShowAdmobBar();
    }

    protected override void LHide()
    {
        base.LHide();
        AdsController._instance.HideAdmobBar();
    }

    protected override void AssignText()
    {
        base.AssignText();
        des.text = DataManager.stringDict[1016];
    }
}
