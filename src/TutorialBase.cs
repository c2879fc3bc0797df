/*
 * Base for tutorial popups that fade with DOTween. Show gathers the child images and texts, halves
 * Time.timeScale, and fades the first image to a translucent black backdrop and the rest to white.
 * Hide fades everything to clear. SetUpdate(true) makes the tweens ignore the time scale, so they
 * still run when subclasses set it to 0.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;

public class TutorialBase : MonoBehaviour {

    public bool showing;
    Image[] images;
    Text[] texts;
    public virtual void Show() {
        images = transform.GetComponentsInChildren<Image>();
        texts = transform.GetComponentsInChildren<Text>();
        showing = true;
        gameObject.SetActive(true);
        Time.timeScale = 0.5f;
        images[0].DOColor(new Color(0, 0, 0, 0.7f), 0.3f).SetUpdate(true);
        for (int i = 1; i < images.Length; i++) {
            images[i].DOColor(Color.white, 0.3f).SetUpdate(true);
        }
        for (int i = 0; i < texts.Length; i++) {
            texts[i].DOColor(Color.white, 0.3f).SetUpdate(true);
        }
    }

    public virtual void Hide() {
        showing = false;
        images[0].DOColor(new Color(0, 0, 0, 0f), 0.3f).SetUpdate(true);
        for (int i = 1; i < images.Length; i++) {
            images[i].DOColor(Color.clear, 0.3f).SetUpdate(true);
        }
        for (int i = 0; i < texts.Length; i++) {
            if (i == 0) {
                // Only the first text's fade deactivates the object and restores time scale 1, so
                // this needs at least one Text child.
                texts[i].DOColor(Color.clear, 0.3f).OnComplete(() => {
                    gameObject.SetActive(false);
                    Time.timeScale = 1;
                }).SetUpdate(true);
            } else {
                texts[i].DOColor(Color.clear, 0.3f).SetUpdate(true);
            }
        }
    }
}
