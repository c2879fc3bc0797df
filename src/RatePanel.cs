/*
 * Rating prompt: close dismisses it, while OK calls the base OnClick(0), asks AdsController to
 * show the rate prompt and hides the panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class RatePanel : UIPanel
{
    public override void GetCompontents()
    {
        base.GetCompontents();
        transform.Find("Back/CloseBtn").GetComponent<Button>().onClick.AddListener(OnCloseBtnClick);
        transform.Find("Back/OKBtn").GetComponent<Button>().onClick.AddListener(OnOkBtnClick);
    }

    public void OnOkBtnClick()
    {
        OnClick(0);
        AdsController._instance.ShowRate();
        Hide();
    }

}
