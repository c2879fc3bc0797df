/*
 * Tutorial whose button is labelled with string 1032; it stops time when shown and hides when that
 * button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialThree : TutorialBase {
    Text des;
    void Awake() {
        des = transform.Find("Btn/Finger/Des").GetComponent<Text>();
        des.text = DataManager.stringDict[1032];
       transform.Find("Btn").GetComponent<Button>().onClick.AddListener(OnBtnClick);
    }

    public override void Show() {
        base.Show();
        Time.timeScale = 0;
    }

    public void OnBtnClick() {
        Hide();
    }
}
