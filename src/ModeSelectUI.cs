/*
 * One mode button under ModeUIControl. Its position among its siblings, minus one, picks its label
 * text and which mode of the currently selected level it shows stars for, and clicks pass that
 * mode index up to the parent control.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSelectUI :LBehaviour
{
    ModeUIControl modecontrol;
    Text modetext;
    public GameObject[] starMaskImgs;
    public ModeClass mode;
    public Image selfImg;

    public override void GetCompontents()
    {
        base.GetCompontents();
        modetext = transform.Find("Text").GetComponent<Text>();
        modecontrol = transform.parent.GetComponent<ModeUIControl>();
        selfImg = GetComponent<Image>();
        starMaskImgs = new GameObject[3];
        for (int i=1;i<=3;i++)
        {
            starMaskImgs[i - 1] = transform.Find("Stars/Star" + i + "/Mask").gameObject;
        }

        GetComponent<Button>().onClick.AddListener(OnClick);
        // Sibling index 1 maps to text id 1013, index 2 to 1014.
        modetext.text = DataManager.stringDict[1013+transform.GetSiblingIndex()-1];
    }

    public override void InitLater()
    {
        base.InitLater();
    }

    public void UpdateStar()
    {
        int levelid = UIManager.GetPanelByName<SelectLevelPanel>(UIPanelEnum.SelectLevelPanel).selectLevelId;
        mode = DataManager.levelDict[levelid].modelist[transform.GetSiblingIndex() - 1];
        for (int i = 0; i < 3; i++)
        {
            // A star's mask is shown when its position is at or beyond the earned count, e.g. star
            // 2 masks only the third star.
            starMaskImgs[i].SetActive(i>=mode.star);
        }
    }

    public void ChangeSprite(Sprite sprite)
    {
        selfImg.sprite = sprite;
    }

    public void OnClick()
    {
        modecontrol.OnModeClick(transform.GetSiblingIndex() - 1);
    }
}
