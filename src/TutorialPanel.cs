/*
 * Keeps one TutorialBase per child in child order and shows each index at most once. PlayerPrefs
 * key "tutorial"+index is set to 1 after showing.
 */
using UnityEngine;

public class TutorialPanel : UIPanel {
    TutorialBase[] tutorials;
    public override void GetCompontents() {
        base.GetCompontents();
        tutorials = new TutorialBase[transform.childCount];
        for (int i = 0; i < transform.childCount; i++) {
            tutorials[i] = transform.GetChild(i).GetComponent<TutorialBase>();
        }
    }

    public void ShowTutorial(int index) {
        if (PlayerPrefs.GetInt("tutorial" + index) == 0) {
            for (int i = 0; i < tutorials.Length; i++) {
                if (tutorials[i].showing) {
                    // Returns without setting the key, so this tutorial can still show on a later
                    // call.
                    return;
                }
            }
            tutorials[index].Show();
            PlayerPrefs.SetInt("tutorial" + index, 1);
        }
    }
}
