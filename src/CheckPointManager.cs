/*
 * Finds the CheckPoint root of the current level under "[Scenes]/Levels/Level<levelid>" and
 * collects the CheckPoint components beneath it in hierarchy order. LevelData.levelid must already
 * be set, and BoatsManager.InitBoats calls this method before placing the boats.
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckPointManager : GoController
{
    public Transform checkPointRoot;
    public List<CheckPoint> checkPointList;
    public void GetCheckPoint()
    {

        checkPointRoot = GameObject.Find("[Scenes]").transform.Find("Levels/Level" + LevelData.levelid + "/CheckPoint");
        checkPointList = ArrayExtend.ChangeToList(checkPointRoot.GetComponentsInChildren<CheckPoint>());
    
    }

}
