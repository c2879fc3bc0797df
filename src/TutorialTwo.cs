/*
 * Tutorial describing an item with string itemStrId and tap prompt 1028; it stops time while shown
 * and hides on any key or mouse press.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialTwo : TutorialBase {
    public int itemStrId;
    Image itemimg;
    Text des;
    Text tapText;

    void Awake() {
        itemimg = transform.Find("Back/ItemIcon").GetComponent<Image>();
        des = transform.Find("Back/Des").GetComponent<Text>();
        tapText = transform.Find("TapToContinue").GetComponent<Text>();
    }

    public override void Show() {
        base.Show();
        des.text = DataManager.stringDict[itemStrId];
        tapText.text = DataManager.stringDict[1028];
        Time.timeScale = 0;
    }

    void Update() {
        if (showing && Input.anyKeyDown) {
            Hide();
        }
    }
}
