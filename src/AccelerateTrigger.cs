/*
 * Turns a press and release on this UI element into acceleration calls on the first boat in
 * BoatsManager's list. It shows a sibling "AccelerateState" icon for as long as the press lasts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AccelerateTrigger : LBehaviour, IPointerDownHandler, IPointerUpHandler
{
    RectTransform acceIcon;
    BoatController player;
    public override void GetCompontents()
    {
        base.GetCompontents();
        acceIcon = transform.parent.Find("AccelerateState").GetComponent<RectTransform>();
    }

    public override void GetCompontentsLater()
    {
        base.GetCompontentsLater();
        // The boat is looked up in the later setup phase, because BoatsManager fills
        // boatControlList in its own Init.
        player = GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager).boatControlList[0];
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        acceIcon.gameObject.SetActive(true);
        player.AcceleratePress();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        UpDo();
    }

    /// <summary>
    /// Release handling is public so it can end acceleration without a pointer event.
    /// LevelController.GetResult calls it when a race ends.
    /// </summary>
    public void UpDo()
    {
        acceIcon.gameObject.SetActive(false);
        player.AccelerateUp();
    }
}
