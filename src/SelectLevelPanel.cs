/*
 * Shows the level grid for levels keyed from 1001 upward in DataManager.levelDict, locking the
 * slots the player hasn't unlocked. A detail box shows the selected level's name, position, star
 * count and a Go button. The selected id is saved under "selectlevelid", and each change goes
 * through UpdateInfo and is passed to ModeUIControl.OnLevelChange so the mode slots refresh. Go
 * loads the fight scene with both the level id and the current mode index.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelPanel : UIPanel
{
	public int selectLevelId;
	Text levelNameText, levelNumberText, levelStarNumberText;
	Image[] lockStateImgs, levelSelectImgs;
	Text[] levelNumberTexts;
	public Sprite curorSelectSprite;
	public Sprite curorUnSelectSprite;
	public Sprite curorLockSprite;
	public ModeUIControl modeUIControl;
    public GameObject gobtngo;

    public override void GetCompontents()
    {
        base.GetCompontents();
        levelNameText = transform.Find("BlackBack/Icon/Name").GetComponent<Text>();
        levelNumberText = transform.Find("BlackBack/Icon/Number").GetComponent<Text>();
        levelStarNumberText = transform.Find("BlackBack/Star/Value").GetComponent<Text>();
        lockStateImgs = transform.Find("BlackBack/LevelBox/Locks").GetComponentsInChildren<Image>();
        levelNumberTexts = transform.Find("BlackBack/LevelBox/Numbers").GetComponentsInChildren<Text>();
        levelSelectImgs = transform.Find("BlackBack/LevelBox/SelectFills").GetComponentsInChildren<Image>();
        gobtngo = transform.Find("BlackBack/GoBtn").gameObject;
		modeUIControl = transform.Find("MapCurors").GetComponent<ModeUIControl>();
        transform.Find("BackBtn").GetComponent<Button>().onClick.AddListener(OnBackBtnClick);
        transform.Find("BlackBack/GoBtn").GetComponent<Button>().onClick.AddListener(OnGoBtnClick);

        Transform btnsTF = transform.Find("BlackBack/LevelBox/SelectBtns");
        for (int i = 0; i < btnsTF.childCount; i++)
        {
            // Copies the loop counter so each lambda captures its own value; capturing i directly
            // would hand every button the final count.
            int index = i;
            btnsTF.GetChild(i).GetComponent<Button>().onClick.AddListener(() => { OnSelectLevelClick(index); });
        }
    }

    protected override void LShow()
    {
        base.LShow();
        InitLevelLockState();
        UpdateInfo();
    }

    private void InitLevelLockState()
    {
        selectLevelId = PlayerPrefs.GetInt("selectlevelid");
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run falls back to level 1001.
        selectLevelId = selectLevelId == 0 ? 1001 : PlayerPrefs.GetInt("selectlevelid");
		modeUIControl.OnLevelChange(selectLevelId);
		for (int i = 0; i < lockStateImgs.Length; i++)
        {
            // Slots past the number of loaded levels always show as locked, with their number
            // hidden.
            if(i >= DataManager.levelDict.Count)
            {
                lockStateImgs[i].gameObject.SetActive(true);
                levelNumberTexts[i].gameObject.SetActive(false);
            }
            else 
            {
                // Slot i maps to level key 1001 + i; the lock icon and the number text are kept
                // mutually exclusive.
                lockStateImgs[i].gameObject.SetActive(!DataManager.levelDict[1001 + i].unlock);
                levelNumberTexts[i].gameObject.SetActive(DataManager.levelDict[1001 + i].unlock);
            }
            
        }
    }

    public void UpdateInfo()
    {
        for (int i = 0; i < levelSelectImgs.Length; i++)
        {
            // Only the fill at index selectLevelId - 1001 is active, e.g. 1003 lights slot 2.
            levelSelectImgs[i].gameObject.SetActive((i + 1001) == selectLevelId);
        }
        // Shows the level's position out of ten, e.g. 1003 gives "3/10".
        levelNumberText.text = (selectLevelId - 1000) + "/10";
        if(selectLevelId <= 1005)
        {
            if (DataManager.levelDict[selectLevelId].unlock)
            {
                LevelClass levelClass = DataManager.levelDict[selectLevelId];
                levelNameText.text = levelClass.name;
                // The maximum is three stars per mode, e.g. three modes give "x/9".
                levelStarNumberText.text = levelClass.Star + "/" + levelClass.modelist.Count * 3;
                gobtngo.SetActive(true);
            }
            else
            {
                levelNameText.text = DataManager.stringDict[1043];
                levelStarNumberText.text = "0/9";
                gobtngo.SetActive(false);
            }
        }
        else
        {
            // Ids above 1005 get the text from key 1044 and no Go button, whatever their unlock
            // flag.
            levelNameText.text = DataManager.stringDict[1044];
            levelStarNumberText.text = "0/9";
            gobtngo.SetActive(false);
        }       
    }

    public void OnGoBtnClick()
    {
        SFXManager.PlayClip(1);
		GoManager.GetControllerByName<LoadSceneManager>(GoControlEnum.SceneManager).LoadFightScene(selectLevelId, modeUIControl.selectindex);
	}

	public void OnBackBtnClick()
    {
        OnClick(0);
        Hide();
        UIManager.GetPanelByName(UIPanelEnum.SelectBoatPanel).Show();
    }

    public void OnSelectLevelClick(int i)
    {
		// Button index i selects level 1001 + i, and saving it lets the choice survive the next
		// LShow.
		selectLevelId = 1001 + i;
        PlayerPrefs.SetInt("selectlevelid", selectLevelId);
        UpdateInfo();
		modeUIControl.OnLevelChange(selectLevelId);
	}

    public override void Adapt()
    {
        base.Adapt();
        if(SellerioKit.Ratio > 2.05)
        {
            transform.Find("BlackBack").localScale = Vector3.one * 0.8f;
        }
    }
}
