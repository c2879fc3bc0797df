/*
 * Tutorial page showing string stringid and the tap prompt; it stops time fully while shown and
 * hides on any key or mouse press.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialFour : TutorialBase {
    public int stringid;
    Text des;
    Text tapText;

    void Awake() {
        des = transform.Find("Back/Des").GetComponent<Text>();
        tapText = transform.Find("TapToContinue").GetComponent<Text>();
    }

    public override void Show() {
        base.Show();
        des.text = DataManager.stringDict[stringid];
        tapText.text = DataManager.stringDict[1028];
        Time.timeScale = 0;
    }

    void Update() {
        if (showing && Input.anyKeyDown) {
            Hide();
        }
    }
}
