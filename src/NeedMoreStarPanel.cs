/*
 * Star-shortage prompt with only an OK button, plus its _E twin, which calls the base OnClick(0)
 * and hides; the ad banner is shown while it is open and hidden on close.
 */
using UnityEngine.UI;

public class NeedMoreStarPanel : UIPanel
{
    private Text des;

    public override void GetCompontents()
    {
        base.GetCompontents();
        des = transform.Find("Back/Des").GetComponent<Text>();
        transform.Find("Back/OKBtn").GetComponent<Button>().onClick.AddListener(OnOKBtnClick);

        transform.Find("Back/OKBtn_E").GetComponent<Button>().onClick.AddListener(OnOKBtnClick);
    }

    public void OnOKBtnClick()
    {
        OnClick(0);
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
        // Fills the description from text id 1041.
        des.text = DataManager.stringDict[1041];
    }
}
