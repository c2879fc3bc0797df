/*
 * Touch zone that reports press and release through the Press and Up callbacks. While the pointer
 * is held, it moves the sibling BrakeIcon to the pointer position, converted by
 * SellerioKit.ScreenToUgui. The icon is shown on press and hidden on release.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using System;

public class RightTrigger : LBehaviour, IPointerDownHandler, IPointerUpHandler {
    RectTransform brakeIcon;
    bool clickdown;
    public Action Press;
    public Action Up;

    public override void GetCompontents() {
        base.GetCompontents();
        brakeIcon = transform.parent.Find("BrakeIcon").GetComponent<RectTransform>();
    }

    public void OnPointerDown(PointerEventData eventData) {
        brakeIcon.gameObject.SetActive(true);
        clickdown = true;
        if (Press != null) {
            Press();
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        brakeIcon.gameObject.SetActive(false);
        clickdown = false;
        if (Up != null) {
            Up();
        }
    }

    void Update() {
        if (clickdown) {
            brakeIcon.anchoredPosition = SellerioKit.ScreenToUgui(Input.mousePosition);
        }
    }
}
