/*
 * Tells the player which level was just unlocked by prefixing the text of key 1017 to a level
 * name, and closes on OK.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnLockPanel : UIPanel
{
    Text desText, OKBtnText;

    public override void GetCompontents()
    {
        base.GetCompontents();
        desText = transform.Find("UnLockBack/Des").GetComponent<Text>();
        OKBtnText = transform.Find("UnLockBack/OKBtn/Text").GetComponent<Text>();
        transform.Find("UnLockBack/OKBtn").GetComponent<Button>().onClick.AddListener(OnOKBtnClick);
    }

    protected override void LShow()
    {
        base.LShow();
        // Scans keys from 1001 upward; at the first locked level 1001 + i it names key 1000 + i,
        // the level before it. For example, with 1001 and 1002 unlocked and 1003 locked it shows
        // 1002. If every level is unlocked, the last one is named.
        for (int i = 0; i < DataManager.levelDict.Count; i++)
        {
            if(!DataManager.levelDict[1001 + i].unlock)
            {
                desText.text = DataManager.stringDict[1017] + DataManager.levelDict[i + 1000].name;
                return;
            }
            else if(i == DataManager.levelDict.Count - 1 && DataManager.levelDict[1001 + i].unlock)
            {
                desText.text = DataManager.stringDict[1017] + DataManager.levelDict[i + 1001].name;
                return;
            }
        }
        
    }

    public void OnOKBtnClick()
    {
        SFXManager.PlayClip(0);
        Hide();
    }

    protected override void AssignText()
    {
        base.AssignText();
        OKBtnText.text = DataManager.stringDict[1018];
    }
}
