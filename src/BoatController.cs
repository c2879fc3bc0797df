using System;
using UnityEngine;

/// <summary>
/// Drives one boat: speed, steering, pickups and the wrong-way warning. The first child of
/// BoatsManager is the player's boat; the others race with the player's boat list.
/// </summary>
public class BoatController : MonoBehaviour
{
    public bool player;
    public BoatStage stage;
    public float speed;
    public float horizontal;
    public float touch_horizontal;
    public BoatItemController boatitemcontroller;
    public bool accelerating;
    public BoatClass boat;
    public Action<int> UpdateSpeed;

    BoatAI boatai;
    bool wrongway;

    void Awake()
    {
        player = transform.GetSiblingIndex() == 0;
        boatitemcontroller = GetComponent<BoatItemController>();
        boatai = GetComponent<BoatAI>();
    }

    void Update()
    {
        if (player)
        {
            CheckWrongWay();
        }
        if (stage == BoatStage.Stop || stage == BoatStage.Dead || boat == null) return;
        if (player)
        {
            horizontal = touch_horizontal;
        }
        // Speed moves toward the top speed (half as much again on nitro) while the throttle is
        // on, and back toward zero otherwise, at the boat's acceleration either way.
        bool throttle = !player || accelerating;
        float target = throttle ? boat.TrueSpeed * (stage == BoatStage.NITRO ? 1.5f : 1f) : 0f;
        speed = Mathf.MoveTowards(speed, target, boat.TrueAccelerate * Time.deltaTime);
        transform.localEulerAngles += new Vector3(0f, horizontal * boat.TrueFlexbility * 90f * Time.deltaTime, 0f);
        Vector3 forward = transform.forward;
        transform.position += new Vector3(forward.x, 0f, forward.z).normalized * (speed * Time.deltaTime);
        if (UpdateSpeed != null)
        {
            UpdateSpeed((int)(speed * 8));
        }
    }

    /// <summary>
    /// Shows the wrong-way panel while the player's boat faces away from its next checkpoint
    /// during a race; the panel is only shown or hidden on a change.
    /// </summary>
    void CheckWrongWay()
    {
        bool wrong = false;
        if (LevelController.gamestart && boatai.NextCheckPoint != null)
        {
            wrong = Mathf.Abs(BoatAI.AngleTo(transform, boatai.NextCheckPoint.transform.position)) > 90f;
        }
        if (wrong != wrongway)
        {
            wrongway = wrong;
            if (wrong)
                UIManager.ShowPanel(UIPanelEnum.WrongWayPanel);
            else
                UIManager.HidePanel(UIPanelEnum.WrongWayPanel);
        }
    }

    public void ChangeStage(BoatStage boatstage)
    {
        stage = boatstage;
    }

    public void AcceleratePress()
    {
        accelerating = true;
    }

    public void AccelerateUp()
    {
        accelerating = false;
    }

    /// <summary>
    /// Stops the boat on its start slot, clears its items and race progress and picks its boat:
    /// the equipped one for the player, boatList[k - 1] for the AI boat at sibling index k.
    /// </summary>
    public void ResetBoat()
    {
        int k = transform.GetSiblingIndex();
        boat = player ? DataManager.player.equipedBoat : DataManager.player.boatList[k - 1];
        stage = BoatStage.Stop;
        speed = 0f;
        horizontal = 0f;
        touch_horizontal = 0f;
        accelerating = false;
        boatitemcontroller.ResetItem();
        boatai.cycle_no = 1;
        boatai.checkIndex = 0;
        BoatModelSet model = GetComponentInChildren<BoatModelSet>();
        if (model != null)
        {
            model.UpdateInfo(boat.Id);
        }
        if (UpdateSpeed != null)
        {
            UpdateSpeed(0);
        }
    }

    public void StartRacing()
    {
        ChangeStage(BoatStage.Normal);
    }

    /// <summary>
    /// Turns the boat to face its next checkpoint.
    /// </summary>
    public void RecoverDir()
    {
        if (boatai.NextCheckPoint == null) return;
        transform.localEulerAngles += new Vector3(0f, BoatAI.AngleTo(transform, boatai.NextCheckPoint.transform.position), 0f);
    }

    /// <summary>
    /// Pickups hand a new item to the item controller while a race runs.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!LevelController.gamestart) return;
        string pickup = other.transform.tag;
        int id = pickup == TAG.Gold ? 1000 : pickup == TAG.Nitro ? 1001 : pickup == TAG.Swap ? 1002 : pickup == TAG.Defence ? 1003 : pickup == TAG.Wall ? 1004 : 0;
        if (id > 1000 && player)
        {
            // First pickup of an item shows its tutorial: nitro 1, swap 2, shield 3, ice box 5.
            UIManager.GetPanelByName<TutorialPanel>(UIPanelEnum.TutorialPanel).ShowTutorial(id == 1004 ? 5 : id - 1000);
        }
        if (id != 0)
        {
            boatitemcontroller.GetItem(new ItemClass(id, 1), other.transform.position);
        }
    }
}
