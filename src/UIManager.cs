/*
 * Registry of UI panels. In Awake it walks every descendant of the scene object "[UI]", collects
 * UIPanel components, marks the one named first_panel as showing, then indexes them all by
 * panel_name. The static methods find, cast, show and hide panels by enum through the instance
 * initialised last; they work only after Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UIPanelEnum
{
    StartPanel,
    TopPanel,
    SelectBoatPanel,
    SelectLevelPanel,
    GameInfoPanel,
    GameResultPanel,
    MiniMapPanel,
    OptionPanel,
    PausePanel,
    SettingPanel,
    DailyRewardPanel,
    ReadyPanel,
    SurvivalPanel,
    UnLockPanel,
    NeedMoreCoinPanel,
    TutorialPanel,
    RatePanel,
    WrongWayPanel,
    NeedMoreStarPanel,
}

public class UIManager : LBehaviour
{

    public List<UIPanel> panel_list;
    public UIPanelEnum first_panel;

    Dictionary<UIPanelEnum, UIPanel> panel_dict;

    static UIManager _instance;
    public static UIPanelEnum curPanel;

    public override void GetCompontents()
    {
        GetPanel();
    }

    void GetPanel()
    {
        // GameObject.Find returns only active objects, so "[UI]" must be active when this Awake
        // runs.
        Transform panelroot = GameObject.Find("[UI]").transform;

        panel_list = new List<UIPanel>();

        GetPanelInChild(panelroot);

    }

    /// <summary>
    /// Walks transforms rather than components, so panels on inactive children are collected too.
    /// </summary>
    void GetPanelInChild(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            UIPanel m_panel = child.GetComponent<UIPanel>();
            if (m_panel)
            {
                panel_list.Add(m_panel);
                // Sets only the flag; whether the GameObject is active depends on the scene.
                if (m_panel.panel_name == first_panel)
                {
                    m_panel.SetShowing(true);
                }
            }

            if (child.childCount > 0)
            {
                GetPanelInChild(child);
            }
        }

    }

    public override void Init()
    {
        panel_dict = new Dictionary<UIPanelEnum, UIPanel>();

        for (int i = 0; i < panel_list.Count; i++)
        {
            // Two panels with the same panel_name make Add throw.
            panel_dict.Add(panel_list[i].panel_name, panel_list[i]);
        }

        _instance = this;

    }

    public static UIPanel GetPanelByName(UIPanelEnum panelname)
    {
        // Throws KeyNotFoundException when no panel has that name.
        return _instance.panel_dict[panelname];
    }

    /// <summary>
    /// 将Panel根据类型转换为指定的类型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="panelname"></param>
    /// <returns></returns>
    public static T GetPanelByName<T>(UIPanelEnum panelname)
    {
        // Returns the panel only when its runtime type is exactly T, because UIPanel is not
        // IConvertible.
        return (T)Convert.ChangeType(_instance.panel_dict[panelname], typeof(T));
    }


    public static void ShowPanel(UIPanelEnum panelname)
    {
        GetPanelByName(panelname).Show();
    }

    public static void HidePanel(UIPanelEnum panelname)
    {
        GetPanelByName(panelname).Hide();
    }

}
