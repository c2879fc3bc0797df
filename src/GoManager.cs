/*
 * Registry of functional controllers. In Awake, GetCompontents collects every GoController below
 * this transform, then Init builds a table keyed by each controller's controlname and stores this
 * instance for the static lookups. Lookups work only after Init, and they always read the instance
 * initialised last.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 功能性控制器枚举
/// </summary>
public enum GoControlEnum
{
    Control1,//检测节点和赛车
    CheckPointManager,//检测通过节点的管理类
    SceneManager,//场景加载、lab游戏
    BoatsManager,//船的各种东西
    BoatPosManager,//船的位置状态，排名
    LevelController,//关卡数量，命名
    BoatTimeController,//计时
    DailyControler,//日常签到
    SurvivalModeController,//台风模式

}

public class GoManager : LBehaviour
{

    //正常获得控制器

    public List<GoController> controllerlist;
    Dictionary<GoControlEnum, GoController> controller_dict;
    static GoManager _instance;


    public override void GetCompontents()
    {
        GetControl();
    }

    void GetControl()
    {
        controllerlist = new List<GoController>();

        GetControlInChild(transform);

    }

    /// <summary>
    /// Depth-first walk over transforms, so controllers on inactive children are collected as well.
    /// </summary>
    void GetControlInChild(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);

            GoController m_go = child.GetComponent<GoController>();
            if (m_go)
            {
                controllerlist.Add(m_go);
            }

            if (child.childCount > 0)
            {
                GetControlInChild(child);
            }
        }

    }


    public override void Init()
    {

        controller_dict = new Dictionary<GoControlEnum, GoController>();

        for (int i = 0; i < controllerlist.Count; i++)
        {
            // Dictionary.Add throws on a repeated key, so each GoControlEnum value may be used by
            // only one controller.
            controller_dict.Add(controllerlist[i].controlname, controllerlist[i]);
        }

        _instance = this;

    }

    public static GoController GetControllerByName(GoControlEnum controlname)
    {
        // The dictionary indexer throws KeyNotFoundException for an enum value that has no
        // registered controller.
        return _instance.controller_dict[controlname];

    }


    public static T GetControllerByName<T>(GoControlEnum controlname)
    {
        // Because a GoController is not IConvertible, Convert.ChangeType returns it only when its
        // runtime type is exactly T.
        return (T)Convert.ChangeType(_instance.controller_dict[controlname], typeof(T));
    }
}
