/*
 * Drives a row of mode slots: the slot at selectindex gets modeSprites[0] and every other slot
 * gets modeSprites[1], while a spinning light image sits on the selected slot. The choice is
 * stored in PlayerPrefs under "selectindex" and read back in Start, after Awake has collected the
 * child slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeUIControl : MonoBehaviour
{
    public ModeSelectUI[] modeuis;
    public Sprite[] modeSprites;
    public Image lightImg;
    public int selectindex;

    private void Awake()
    {
        modeuis = GetComponentsInChildren<ModeSelectUI>();
        lightImg = transform.Find("Light").GetComponent<Image>();
    }

    void Start()
    {
        selectindex = PlayerPrefs.GetInt("selectindex");
        UpdateSelectSprite();
    }

    void Update()
    {
        // Spins the light 50 degrees per second around z, scaled by frame time so the speed
        // doesn't depend on frame rate.
        lightImg.transform.localEulerAngles += new Vector3(0, 0, 50) * Time.deltaTime;
    }

    public void OnModeClick(int index)
    {
        selectindex = index;
        PlayerPrefs.SetInt("selectindex", selectindex);
        UpdateSelectSprite();
    }

    public void UpdateSelectSprite()
    {
        for (int i = 0; i < modeuis.Length; i++)
        {
            modeuis[i].ChangeSprite(modeSprites[i == selectindex ? 0 : 1]);
            if (i == selectindex)
            {
                // If the saved index is out of range, no slot matches, so every slot gets the
                // unselected sprite and the light stays where it was.
                lightImg.transform.position = modeuis[i].transform.position;
            }
        }
    }

    public void OnLevelChange(int levelid)
    {
        for (int i = 0; i < modeuis.Length; i++)
        {
            // Level ids above 1005 leave the slots untouched.
            if (levelid <= 1005)
            {
                modeuis[i].UpdateStar();
                modeuis[i].ChangeSprite(modeSprites[i == selectindex ? 0 : 1]);
            }
        }
    }
    
}
