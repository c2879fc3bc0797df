/*
 * Brake button. On press it shows the "BrakeIcon" sibling and invokes Press; on release it hides
 * the icon and invokes Up, and either callback may be null. While the button is held, Update keeps
 * the icon at the mouse position in UI coordinates.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LeftTrigger : LBehaviour, IPointerDownHandler, IPointerUpHandler
{
    RectTransform brakeIcon;
    bool clickdown;
    public override void GetCompontents()
    {
        base.GetCompontents();
        brakeIcon = transform.parent.Find("BrakeIcon").GetComponent<RectTransform>();
    }

    public System.Action Press;
    public System.Action Up;
    public void OnPointerDown(PointerEventData eventData)
    {
        brakeIcon.gameObject.SetActive(true);
        clickdown = true;
        if (Press!=null)
        {
            Press();
        }

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        brakeIcon.gameObject.SetActive(false);
        clickdown = false;
        if (Up!=null)
        {
            Up();
        }
    }

    private void Update()
    {
        if (clickdown)
        {
            brakeIcon.anchoredPosition = Input.mousePosition.ScreenToUgui();
        }
    }

}
