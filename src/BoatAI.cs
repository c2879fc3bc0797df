using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Race progress of one boat (checkpoints and laps) and, on AI boats, steering and item use.
/// </summary>
public class BoatAI : MonoBehaviour
{
    public bool AI;
    public BoatController boatControl;
    public BoatItemController itemController;
    public int checkIndex;
    public int cycle_no = 1;
    public float distance;

    CheckPointManager checkPointManager;
    float itemtimer;

    /// <summary>
    /// The checkpoint after the last one passed; null until the checkpoints are known.
    /// </summary>
    public CheckPoint NextCheckPoint
    {
        get
        {
            if (checkPointManager == null)
            {
                checkPointManager = GoManager.GetControllerByName<CheckPointManager>(GoControlEnum.CheckPointManager);
            }
            List<CheckPoint> list = checkPointManager.checkPointList;
            if (list == null || list.Count == 0) return null;
            return list[(checkIndex + 1) % list.Count];
        }
    }

    void Awake()
    {
        AI = transform.GetSiblingIndex() != 0;
        boatControl = GetComponent<BoatController>();
        itemController = GetComponent<BoatItemController>();
    }

    void Update()
    {
        CheckPoint next = NextCheckPoint;
        if (next == null) return;
        Vector3 offset = next.transform.position - transform.position;
        distance = new Vector3(offset.x, 0f, offset.z).magnitude;
        if (boatControl.stage == BoatStage.Stop || boatControl.stage == BoatStage.Dead) return;
        if (distance < 8f)
        {
            PassCheckPoint();
        }
        if (AI)
        {
            boatControl.horizontal = Mathf.Clamp(AngleTo(transform, NextCheckPoint.transform.position) / 30f, -1f, 1f);
            if (LevelController.gamestart)
            {
                itemtimer += Time.deltaTime;
                if (itemtimer >= 3f)
                {
                    itemtimer = 0f;
                    itemController.AIUseItem();
                }
            }
        }
    }

    /// <summary>
    /// Reaching checkpoint 0 again starts the next lap; the player past the last lap ends the
    /// race, except in survival mode.
    /// </summary>
    void PassCheckPoint()
    {
        checkIndex = (checkIndex + 1) % checkPointManager.checkPointList.Count;
        if (checkIndex != 0) return;
        cycle_no++;
        if (boatControl.player && cycle_no > LevelData.level.cycle && LevelData.modetype != ModeType.Survival)
        {
            GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController).GetResult();
        }
    }

    /// <summary>
    /// Signed angle about Y in degrees (-180..180, positive to the right) from the transform's
    /// forward to the target, in the XZ plane.
    /// </summary>
    public static float AngleTo(Transform from, Vector3 target)
    {
        Vector3 forward = from.forward;
        Vector3 offset = target - from.position;
        return Vector3.SignedAngle(new Vector3(forward.x, 0f, forward.z), new Vector3(offset.x, 0f, offset.z), Vector3.up);
    }
}
