/*
 * Turns touch input into steering for the first boat in BoatsManager and shows that boat's item
 * state. The trigger callbacks only set pressType, and Update converts that state into
 * touch_horizontal every frame. The item buttons forward to the boat's item controller, which is
 * handed UpdateItem as its callback. InitLater calls UpdateItem, which needs both the UI
 * references from GetCompontents and the boat from GetCompontentsLater.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OptionPanel : UIPanel {
    private BoatController playercontroller;
    private LeftTrigger leftTrigger;
    private RightTrigger rightTrigger;

    public AccelerateTrigger acceleratetrigger;

    /// <summary>
    /// Current steering state; starts as Up and is read by Update every frame.
    /// </summary>
    private PressType pressType;
    private Image itemImg;
    private Image nextItemIcon;
    private Button itemBtn;
    private Button nextItemBtn;
    private Text itemCount;
    public Sprite[] itemSprites;

    public override void GetCompontents() {
        base.GetCompontents();
        pressType = PressType.Up;
        acceleratetrigger = transform.GetComponentInChildren<AccelerateTrigger>();
		itemBtn = transform.Find ("ItemBtn").GetComponent<Button> ();
		itemBtn.onClick.AddListener (OnItemBtnClick);
		var pauseBtn = transform.Find ("PauseBtn").GetComponent<Button> ();
		pauseBtn.onClick.AddListener (OnPauseBtnClick);
		nextItemBtn = transform.Find ("NextItemBtn").GetComponent<Button> ();
		nextItemBtn.onClick.AddListener (OnNextItemBtnClick);
		itemImg = transform.Find ("ItemBtn/ItemIcon").GetComponent<Image> ();
		// Item icons only appear in Prop mode at first; UpdateItem later toggles them from the
		// item list.
		itemImg.gameObject.SetActive (LevelData.modetype == ModeType.Prop);
		nextItemIcon = transform.Find ("ItemBtn/NextItemIcon").GetComponent<Image> ();
		nextItemIcon.gameObject.SetActive (LevelData.modetype == ModeType.Prop);
		itemCount = transform.Find ("ItemBtn/Count").GetComponent<Text> ();

        leftTrigger = transform.Find("LeftTrigger").GetComponent<LeftTrigger>();
        rightTrigger = transform.Find("RightTrigger").GetComponent<RightTrigger>();
       
        // The callbacks are assigned with = rather than added, which replaces any handler already
        // on the trigger; OnDestroy removes them again.
        leftTrigger.Press = LeftPress;
		leftTrigger.Up = LeftUp;
        rightTrigger.Press = RightPress;
        rightTrigger.Up = RightUp;
    }

    public override void GetCompontentsLater() {
        base.GetCompontentsLater();
        // The steering and item target is always the first entry of boatControlList.
        playercontroller = GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager).boatControlList[0];
		playercontroller.boatitemcontroller.UpdateItem = UpdateItem;
    }

	public override void InitLater() {
		base.InitLater ();
		itemBtn.gameObject.SetActive (LevelData.modetype == ModeType.Prop);
		nextItemBtn.gameObject.SetActive (LevelData.modetype == ModeType.Prop);
		UpdateItem ();
	}

    void Update() {
        switch (pressType) {
            case PressType.Left:
                // Holding left moves the value toward -1 at 3 per second and clamps it to [-1, 0],
                // so coming out of a right turn snaps straight to 0.
                playercontroller.touch_horizontal -= Time.deltaTime * 3;
                playercontroller.touch_horizontal = Mathf.Clamp(playercontroller.touch_horizontal, -1f, 0f);
                break;
            case PressType.Right:
                playercontroller.touch_horizontal += Time.deltaTime * 3;
                playercontroller.touch_horizontal = Mathf.Clamp(playercontroller.touch_horizontal, 0f, 1f);
				break;
			default:
				// When released, the value moves back toward 0 at 5 per second, and anything
				// within 0.1 snaps to 0 so it cannot flip sign around zero. At 60 fps, 0.5 drops
				// about 0.083 per frame and reaches 0 after five frames.
				playercontroller.touch_horizontal += (playercontroller.touch_horizontal > 0 ? -Time.deltaTime : Time.deltaTime) * 5;
				if (Mathf.Abs (playercontroller.touch_horizontal) < 0.1f) {
					playercontroller.touch_horizontal = 0f;
				}
				playercontroller.touch_horizontal = Mathf.Clamp (playercontroller.touch_horizontal, -1f, 1f);
				break;
        }
    }

    public void UpdateItem() {
        if (playercontroller.boatitemcontroller.itemList.Count > 0) {
            itemImg.gameObject.SetActive(true);
            // Sprites are indexed by item id minus 1001, so item 1001 uses itemSprites[0]; ids
            // outside that range throw.
            itemImg.sprite = itemSprites[playercontroller.boatitemcontroller.itemList[0].id - 1001];
            itemCount.text = playercontroller.boatitemcontroller.itemList[0].count.ToString();
            // A second list entry, if present, is previewed as the next item.
            if (playercontroller.boatitemcontroller.itemList.Count > 1) {
                nextItemIcon.gameObject.SetActive(true);
                nextItemIcon.sprite = itemSprites[playercontroller.boatitemcontroller.itemList[1].id - 1001];
            } else {
                nextItemIcon.gameObject.SetActive(false);
            }
        } else {
            // An empty list clears the count and hides both icons.
            itemCount.text = string.Empty;
            nextItemIcon.gameObject.SetActive(false);
            itemImg.gameObject.SetActive(false);
        }
    }

    public void OnItemBtnClick() {
        playercontroller.boatitemcontroller.UseItem();
    }

    public void LeftPress() {
        pressType = PressType.Left;
    }

    public void LeftUp() {
        pressType = PressType.Up;
    }

    public void RightPress() {
        pressType = PressType.Right;
    }

    public void RightUp() {
        pressType = PressType.Up;
    }

    void OnDestroy() {
        leftTrigger.Press -= LeftPress;
		leftTrigger.Up -= LeftUp;
        rightTrigger.Press -= RightPress;
        rightTrigger.Up -= RightUp;
    }

    public void OnPauseBtnClick() {
        // Pause opens only after LevelController.gamestart is set.
        if (LevelController.gamestart) {
            UIManager.GetPanelByName<PausePanel>(UIPanelEnum.PausePanel).Show();
        }
    }

    public void OnNextItemBtnClick() {
        playercontroller.boatitemcontroller.ChangeItemToNext();
    }
}
