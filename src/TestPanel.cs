/*
 * On button click, calls the panel's OnClick with 0, then passes 1 to BGMManager.PlayBgmClip.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestPanel : UIPanel
{
    public void OnBtnClick()
    {
        OnClick(0);
        BGMManager.PlayBgmClip(1);
    }
}
