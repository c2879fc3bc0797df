/*
 * Runs the start countdown. Showing the panel restarts the Canvas/Black tween, lights three red
 * images, then after one second plays SFX 1 and switches one image off per second. About four
 * scaled seconds after showing, it calls readyGo and hides itself.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReadyPanel : UIPanel {
    DOTweenAnimation tween;
    UnityEngine.UI.Image[] redImgs;
    public System.Action readyGo;

    public override void GetCompontents() {
        base.GetCompontents();
        redImgs = new UnityEngine.UI.Image[3];
        redImgs[0] = transform.Find("One/One").GetComponent<UnityEngine.UI.Image>();
        redImgs[1] = transform.Find("Two/Two").GetComponent<UnityEngine.UI.Image>();
        redImgs[2] = transform.Find("Three/Three").GetComponent<UnityEngine.UI.Image>();
        tween = GameObject.Find("Canvas/Black").GetComponent<DOTweenAnimation>();

        // Starts inactive until the panel is shown.
        gameObject.SetActive(false);
    }

    protected override void LShow() {
        base.LShow();
        StartCoroutine(CountDownReady());
    }

    public IEnumerator CountDownReady() {
		tween.DORestart (false);
        for (int i = 0; i < 3; i++) {
            redImgs[i].gameObject.SetActive(true);
        }
        yield return new WaitForSeconds(1f);
        SFXManager.PlaySFX(1);
        for (int i = 0; i < 3; i++) {
            redImgs[i].gameObject.SetActive(false);
            yield return new WaitForSeconds(1f);
        }
        // readyGo must be assigned by then, or calling the null delegate throws.
        readyGo();
        Hide();
    }
}
