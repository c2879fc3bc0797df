/*
 * One coin sprite that flies from a pickup point to a target. active stays set for the whole
 * one-second animation, so GoldModeUIPool skips this sprite until it clears.
 */
using DG.Tweening;
using UnityEngine;

public class GoldModelUI : MonoBehaviour
{
    RectTransform rect;
    bool eul;
    public bool active;
    private void Awake()
    {
        rect = GetComponent<RectTransform>();
    }
    public void GetCoinTween(Vector2 initpos, Vector3 targetpos)
    {
        active = true;
        eul = true;
        rect.localScale = Vector3.one * 3f;
        // The coin starts three times larger and 100 units below the start point. It spins about Y
        // at 1080 degrees a second while eul is set, which stops on arrival.
        rect.anchoredPosition = initpos - new Vector2(0f, 100f);
        rect.DOScale(Vector3.one, 0.8f);
        rect.DOMove(targetpos, 0.8f).OnComplete(() =>
        {
            eul = false;
            rect.localEulerAngles = Vector3.zero;
            rect.DOScale(Vector3.zero, 0.2f).OnComplete(() =>
            {
                active = false;
            });
        });
    }

    private void Update()
    {
        if (eul)
        {
            transform.localEulerAngles += new Vector3(0f, 360f * 3f, 0f) * Time.deltaTime;
        }
    }
}
