using UnityEngine;

/// <summary>
/// Start slots of the current level; index 0 is the BoatPos folder itself.
/// </summary>
public class BoatPosManager : GoController
{
    public Transform[] boatsPosTrans;

    public void GetInitPos()
    {
        boatsPosTrans = GameObject.Find("[Scenes]").transform.Find("Levels/Level" + LevelData.levelid + "/BoatPos").GetComponentsInChildren<Transform>();
    }
}
