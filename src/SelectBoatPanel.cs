/*
 * Boat garage screen. BoatUI keeps one of six child models active and bobs its own transform up
 * and down; SelectBoatPanel steps an index through the player's boat list, has BoatUI show that
 * model and redraws stats, upgrade costs, price and lock state in UpdateInfo. Buying and upgrading
 * check coins (and stars for buying), deduct through GetCoin with a negative amount, change the
 * BoatClass and redraw, or else open the coin or star shortage panel. Start equips the shown boat,
 * saves the player and opens level selection; Back returns to the start panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class BoatUI : MonoBehaviour
{
    GameObject[] boats;
    /// <summary>
    /// Index of the model currently active; Show turns it off before activating the new one.
    /// </summary>
    int selectindex;
    bool bodyup;

    private void Awake()
    {
        boats = new GameObject[6];
        // Reads the first six children; if more than one starts active, the last of them is
        // recorded as selected.
        for (int i=0;i<6;i++)
        {
            boats[i] = transform.GetChild(i).gameObject;
            if(boats[i].activeInHierarchy)
            {
                selectindex = i;
            }
        }
    }

    public void Show(int index)
    {
        boats[selectindex].SetActive(false);
        selectindex = index;
        boats[selectindex].SetActive(true);
    }

    private void FixedUpdate()
    {
        // Bobbing: rises at 8 units per second until local y passes -55, then sinks until it drops
        // below -70, so it swings between about -70 and -55. Inside FixedUpdate Time.deltaTime is
        // the fixed timestep, e.g. 0.02 s moves 0.16 units per step.
        if(bodyup)
        {
            transform.localPosition += new Vector3(0, 8, 0) * Time.deltaTime;
            if(transform.localPosition.y>-55f)
            {
                bodyup = false;
            }
        }
        else
        {
            transform.localPosition += new Vector3(0, -8, 0) * Time.deltaTime;
            if (transform.localPosition.y < -70f)
            {
                bodyup = true;
            }
        }
    }
}

public class SelectBoatPanel : UIPanel
{

    BoatUI boatui;
    BoatClass showBoat;
    /// <summary>
    /// Position in DataManager.player.boatList of the boat on display, kept in 0..5 by the prev and
    /// next buttons.
    /// </summary>
    int index = 0;

    Text speedText, accelerateText, flexbilityText, addSpeedText, addAccelerateText, addFlexbilityText;
    Text boatNeedPrice, boatNeedStar,plusSpeedCostText,plusAccelerateCostText,plusFlexCostText;
    Image speedIconImg, accelerateIconImg, flexbilityIconImg;
    Image speedBarImg, accelerateBarImg, flexbilityBarImg, addSpeedBarImg, addAccelerateBarImg, addFlexbilityBarImg, lockStateImg;
    Image[] selectRatioImgs;
    public Sprite selectRatioSprite,unSelectRatioSprite;
    public Sprite lockStateSprite, unLockStateSprite,lockStateSprite_E,unLockStateSprite_E;
    Image buyBtnImg, startBtnImg;
    Button addSpeedBtn, addAccelerateBtn, addFlexbilityBtn;
    GameObject lockIconGo;
    RectTransform boatInfoRect;

    public override void GetCompontents()
    {
        // Every widget is found by its hierarchy path, so renaming a child in the prefab makes the
        // matching Find return null.
        boatui = transform.Find("BoatPreview/BoatUI").GetComponent<BoatUI>();
        accelerateText = transform.Find("BoatInfo/AccelerateInfo/BaseNumber").GetComponent<Text>();
        speedText = transform.Find("BoatInfo/MaxSpeedInfo/BaseNumber").GetComponent<Text>();
        flexbilityText = transform.Find("BoatInfo/FlexiInfo/BaseNumber").GetComponent<Text>();
        addAccelerateText = transform.Find("BoatInfo/AccelerateInfo/BaseNumber/PlusNumber").GetComponent<Text>();
        addSpeedText = transform.Find("BoatInfo/MaxSpeedInfo/BaseNumber/PlusNumber").GetComponent<Text>();
        addFlexbilityText = transform.Find("BoatInfo/FlexiInfo/BaseNumber/PlusNumber").GetComponent<Text>();
        plusSpeedCostText= transform.Find("BottomPlusBack/MaxSpeedPlusBtn/Gold/Value").GetComponent<Text>();
        plusAccelerateCostText= transform.Find("BottomPlusBack/AcceleratePlusBtn/Gold/Value").GetComponent<Text>();
        plusFlexCostText= transform.Find("BottomPlusBack/FlexiPlusBtn/Gold/Value").GetComponent<Text>();
        boatNeedPrice = transform.Find("BottomPlusBack/GoldIcon/Price").GetComponent<Text>();
        boatNeedStar = transform.Find("BottomPlusBack/StarIcon/Value").GetComponent<Text>();
        speedIconImg = transform.Find("BoatInfo/MaxSpeedInfo/Icon").GetComponent<Image>();
        accelerateIconImg = transform.Find("BoatInfo/AccelerateInfo/Icon").GetComponent<Image>();
        flexbilityIconImg = transform.Find("BoatInfo/FlexiInfo/Icon").GetComponent<Image>();
        lockStateImg = transform.Find("BoatPreview/State"+(SellerioKit.IFEnglish?"_E":string.Empty)).GetComponent<Image>();
        lockStateImg.gameObject.SetActive(true);
        accelerateBarImg = transform.Find("BoatInfo/AccelerateInfo/BarBack/BaseFill").GetComponent<Image>();
        addAccelerateBarImg = transform.Find("BoatInfo/AccelerateInfo/BarBack/PlusFill").GetComponent<Image>();
        speedBarImg = transform.Find("BoatInfo/MaxSpeedInfo/BarBack/BaseFill").GetComponent<Image>();
        addSpeedBarImg = transform.Find("BoatInfo/MaxSpeedInfo/BarBack/PlusFill").GetComponent<Image>();
        flexbilityBarImg = transform.Find("BoatInfo/FlexiInfo/BarBack/BaseFill").GetComponent<Image>();
        addFlexbilityBarImg = transform.Find("BoatInfo/FlexiInfo/BarBack/PlusFill").GetComponent<Image>();
        buyBtnImg = transform.Find("BuyBtn").GetComponent<Image>();
        startBtnImg = transform.Find("StartBtn").GetComponent<Image>();
        // One selector dot per Image under the toggle group, matched to boat indices by order.
        selectRatioImgs = transform.Find("BoatPreview/BoatToggleGroup").GetComponentsInChildren<Image>();
        lockIconGo = transform.Find("BoatPreview/LockIcon").gameObject;
        addSpeedBtn = transform.Find("BottomPlusBack/MaxSpeedPlusBtn/BtnCollider").GetComponent<Button>();
        addAccelerateBtn = transform.Find("BottomPlusBack/AcceleratePlusBtn/BtnCollider").GetComponent<Button>();
        addFlexbilityBtn = transform.Find("BottomPlusBack/FlexiPlusBtn/BtnCollider").GetComponent<Button>();

        addSpeedBtn.onClick.AddListener(OnPlusMSpeedClick);
        addAccelerateBtn.onClick.AddListener(OnPlusAccelerateClick);
        addFlexbilityBtn.onClick.AddListener(OnPlusFlexClick);
        buyBtnImg.GetComponent<Button>().onClick.AddListener(OnBuyBtnClick);
        startBtnImg.GetComponent<Button>().onClick.AddListener(OnStartBtnClick);
        transform.Find("BoatPreview/PrevBtn").GetComponent<Button>().onClick.AddListener(OnPrevBtnClick);
        transform.Find("BoatPreview/NextBtn").GetComponent<Button>().onClick.AddListener(OnNextBtnClick);
        transform.Find("BackBtn").GetComponent<Button>().onClick.AddListener(OnCancelBtnClick);

        boatInfoRect = transform.Find("BoatInfo").GetComponent<RectTransform>();
    }

    protected override void LShow()
    {
        base.LShow();
        // Opens on the equipped boat rather than the last one viewed.
        index = DataManager.player.equipedBoat.Index;
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        boatui.Show(index);
        showBoat = DataManager.player.boatList[index];
        // Each upgrade shows its cost until its bonus reaches the cap (5 for acceleration and
        // speed, 0.5 for flexibility), after which text 1026 replaces the cost; the Plus handlers
        // check the same caps.
        plusAccelerateCostText.text = showBoat.Addaccelerate < 5f ? showBoat.Addacceleratecost.ToString() : DataManager.stringDict[1026];
        plusFlexCostText.text = showBoat.Addflexbility < 0.5f ? showBoat.Addflexcost.ToString() : DataManager.stringDict[1026];
        plusSpeedCostText.text = showBoat.Addspeed < 5f ? showBoat.Addspeedcost.ToString() : DataManager.stringDict[1026];
        boatNeedPrice.text = showBoat.Price.ToString();
        boatNeedStar.text = showBoat.NeedStar.ToString();
        // Speed is shown times 8 and its bar fills over 240, e.g. Speed 20 displays 160 and fills
        // 160/240, about 0.67. The plus bar uses TrueSpeed on the same scale.
        speedText.text = (showBoat.Speed * 8f).ToString();
        // An empty string hides the bonus label when Addspeed is exactly 0.
        addSpeedText.text = showBoat.Addspeed == 0 ? string.Empty : "+" + (showBoat.Addspeed * 8).ToString();
        speedBarImg.fillAmount = showBoat.Speed * 8f / 240f;
        addSpeedBarImg.fillAmount = showBoat.TrueSpeed * 8f / 240f;
        // Acceleration is shown times 2 over a bar of 20, e.g. Accelerate 5 shows 10 and fills
        // half.
        accelerateText.text = (showBoat.Accelerate * 2f).ToString();
        addAccelerateText.text = showBoat.Addaccelerate == 0 ? string.Empty : "+" + (showBoat.Addaccelerate * 2).ToString();
        accelerateBarImg.fillAmount = showBoat.Accelerate * 2f / 20f;
        addAccelerateBarImg.fillAmount = showBoat.TrueAccelerate * 2f / 20f;
        // Flexibility is shown times 10 over a bar of 25, e.g. 1.5 shows 15 and fills 0.6.
        flexbilityText.text = (showBoat.Flexibility * 10f).ToString();
        addFlexbilityText.text = showBoat.Addflexbility == 0 ? string.Empty : "+" + (showBoat.Addflexbility * 10).ToString();
        flexbilityBarImg.fillAmount = showBoat.Flexibility * 10f / 25f;
        addFlexbilityBarImg.fillAmount = showBoat.TrueFlexbility * 10f / 25f;
        // Unowned boats show price, star need, lock icon and Buy; owned boats show the three
        // upgrade buttons and Start instead.
        boatNeedPrice.transform.parent.gameObject.SetActive(!showBoat.got);
        boatNeedStar.transform.parent.gameObject.SetActive(!showBoat.got);
        lockIconGo.SetActive(!showBoat.got);
        addSpeedBtn.transform.parent.gameObject.SetActive(showBoat.got);
        addAccelerateBtn.transform.parent.gameObject.SetActive(showBoat.got);
        addFlexbilityBtn.transform.parent.gameObject.SetActive(showBoat.got);
        startBtnImg.gameObject.SetActive(showBoat.got);
        buyBtnImg.gameObject.SetActive(!showBoat.got);
        // The lock sprite depends on ownership and language, giving four cases.
        lockStateImg.sprite = showBoat.got? (SellerioKit.IFEnglish ? unLockStateSprite_E : unLockStateSprite) : (SellerioKit.IFEnglish?lockStateSprite_E:lockStateSprite);
        for (int i=0;i<selectRatioImgs.Length;i++)
        {
            selectRatioImgs[i].sprite = (i == index) ? selectRatioSprite : unSelectRatioSprite;
        }
    }

    public void OnStartBtnClick()
    {
        StartBtnEvent();
        SFXManager.PlayClip(1);
    }

    public void StartBtnEvent()
    {
        // Start is only visible for owned boats (see UpdateInfo), so clicks arrive here with an
        // owned showBoat.
        Hide();
        DataManager.player.equipedBoat = showBoat;
        DataManager.SavePlayerInfo();
        UIManager.GetPanelByName(UIPanelEnum.SelectLevelPanel).Show();
    }

    public void OnPrevBtnClick()
    {
        index--;
        // Wraps below 0 to 5, e.g. 0 becomes -1 and then 5; the count of six must match boatList
        // and BoatUI's children.
        if (index < 0)
            index = 5;
        UpdateInfo();
        SFXManager.PlayClip(2);
    }

    public void OnNextBtnClick()
    {
        index++;
        // Wraps 5 + 1 = 6 back to 0.
        index %= 6;
        UpdateInfo();
        SFXManager.PlayClip(2);
    }

    public void OnCancelBtnClick()
    {
        // Calls the base OnClick(0), then swaps this panel for the start panel.
        OnClick(0);
        Hide();
        UIManager.GetPanelByName(UIPanelEnum.StartPanel).Show();
    }

    public void OnPlusAccelerateClick()
    {
        // At the cap the click does nothing; below it, too few coins open the coin panel and leave
        // the boat unchanged.
        if(showBoat.Addaccelerate<5f)
        {
            if(DataManager.player.Coin>=showBoat.Addacceleratecost)
            {
                SFXManager.PlayClip(1);
                // Coins go down by passing the negative cost to GetCoin, then the upgrade is
                // applied and the panel redrawn so the new cost and bars show.
                DataManager.player.GetCoin(-showBoat.Addacceleratecost);
                showBoat.GetAcceleratePlus();
                UpdateInfo();
            }
            else
            {
                GoldNotEnough();
            }
        }
    }

    public void OnPlusMSpeedClick()
    {
        // Same flow as acceleration, capped at 5.
        if (showBoat.Addspeed < 5f)
        {
            if (DataManager.player.Coin >= showBoat.Addspeedcost)
            {
                SFXManager.PlayClip(1);
                DataManager.player.GetCoin(-showBoat.Addspeedcost);
                showBoat.GetSpeedPlus();
                UpdateInfo();
            }
            else
            {
                GoldNotEnough();
            }
        }
    }

    public void OnPlusFlexClick()
    {
        // Same flow, with the lower cap of 0.5.
        if (showBoat.Addflexbility < 0.5f)
        {
            if (DataManager.player.Coin >= showBoat.Addflexcost)
            {
                SFXManager.PlayClip(1);
                DataManager.player.GetCoin(-showBoat.Addflexcost);
                showBoat.GetFlexPlus();
                UpdateInfo();
            }
            else
            {
                GoldNotEnough();
            }
        }
    }

    public void OnBuyBtnClick()
    {
        // Stars are checked before coins, so a player short of both sees the star panel.
        if (DataManager.player.Star >= showBoat.NeedStar)
        {
            if (DataManager.player.Coin >= showBoat.Price)
            {
                SFXManager.PlayClip(1);
                DataManager.player.GetCoin(-showBoat.Price);
                // After GetBoat the redraw follows the boat's got flag, switching between the Buy
                // and Start layouts.
                showBoat.GetBoat();
                UpdateInfo();
            }
            else
            {
                GoldNotEnough();
            }
        }
        else
        {
            StarNotEnough();
        }
    }

    public override void Adapt()
    {
        base.Adapt();
        // When SellerioKit.Ratio exceeds 1.99, the preview shrinks to 80% and the info block moves
        // to anchored position (349, 40).
        if (SellerioKit.Ratio > 1.99)
        {
            transform.Find("BoatPreview").localScale = Vector3.one * 0.8f;
            boatInfoRect.anchoredPosition = new Vector2(349, 40);
        }
    }

    /// <summary>
    /// Called by all four buy and upgrade handlers when coins fall short.
    /// </summary>
    public void GoldNotEnough()
    {
        UIManager.GetPanelByName(UIPanelEnum.NeedMoreCoinPanel).Show();
        SFXManager.PlayClip(4);
    }

    public void StarNotEnough()
    {
        SFXManager.PlayClip(4);
        UIManager.GetPanelByName(UIPanelEnum.NeedMoreStarPanel).Show();
    }
}
