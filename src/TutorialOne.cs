/*
 * Tutorial that rocks its image while showing. After three unscaled seconds, it hides and asks
 * TutorialPanel for tutorial 8; its Hide skips the base fade and deactivates at once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialOne : TutorialBase {
    public Image img;
    public Text text;
    public float f;
    public float offset = 0.5f;

    void Awake() {
        img = transform.Find("Img").GetComponent<Image>();
        text = transform.Find("Text").GetComponent<Text>();
        text.text = DataManager.stringDict[1027];
    }

    void Update() {
        if (showing) {
            // f advances per frame, not per second; each frame adds cos(f) × offset degrees, at
            // most 0.5 by default.
            f += 0.02f;
            img.rectTransform.localEulerAngles += new Vector3(0, 0, Mathf.Cos(f) * offset);
        }
    }

    public override void Show() {
        base.Show();
        transform.DOScale(Vector3.one, 3f).OnComplete(() => {
            Hide();
            UIManager.GetPanelByName<TutorialPanel>(UIPanelEnum.TutorialPanel).ShowTutorial(8);
        }).SetUpdate(true);
    }

    public override void Hide() {
        showing = false;
        gameObject.SetActive(false);
    }
}
