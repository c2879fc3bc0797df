/*
 * Holds the player, string, boat and level data in static fields that the panels and tutorials
 * read directly. Each save method requests its XML document with XmlPathType.Resources, overwrites
 * attributes on its nodes from the in-memory objects in node order, then calls SaveToLocal under
 * the same name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 读写数据类
/// 原始数据存于xml文本中
/// </summary>
public class DataManager : LBehaviour {
    public static PlayerClass player;
    /// <summary>
    /// Looked up by integer id across the UI (for example 1028 for the tap prompt); a missing id
    /// throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<int, string> stringDict;
    public static Dictionary<int, BoatClass> boatDict;
    public static Dictionary<int, LevelClass> levelDict;

    /// <summary>
    /// Logs sample entries keyed 1001 as a load check; throws if any dictionary lacks 1001 or if
    /// player or its equipped boat is null.
    /// </summary>
    public override void LAwake() {
        base.LAwake();
        Debug.Log("*********Test*********");
        Debug.Log(player.Coin);
        Debug.Log(stringDict[1001]);
        Debug.Log(boatDict[1001].Name);
        Debug.Log(levelDict[1001].name);
        Debug.Log(player.equipedBoat.Name);
        Debug.Log("*********Resources Load Completed*********");
    }

    public static void SavePlayerInfo() {
        XmlDocument xmldoc = new XmlDocument();
        XmlNodeList xmlnodelist = xmldoc.GetXmlNodeList("PlayerInfo", "Root", XmlPathType.Resources);
        XmlElement element = xmlnodelist[0] as XmlElement;
        element.SetAttribute("coin", player.Coin);
        element.SetAttribute("star", player.Star);
        element.SetAttribute("equipedboatid", player.equipedBoat.Id);
        xmldoc.SaveToLocal("PlayerInfo");
    }

    public static void SaveBoatInfo() {
        XmlDocument xmldoc = new XmlDocument();
        XmlNodeList xmlnodelist = xmldoc.GetXmlNodeList("BoatInfo", "Boats",XmlPathType.Resources);
        for (int i = 0; i < xmlnodelist.Count; i++) {
            // Node i is matched to boat id 1001 + i, so the third node (i = 2) takes
            // boatDict[1003]; nodes must follow contiguous ids from 1001.
            var temp = boatDict[1001 + i];
            XmlElement element = xmlnodelist[i] as XmlElement;
            element.SetAttribute("addaccelerate", temp.Addaccelerate);
            element.SetAttribute("addspeed", temp.Addspeed);
            element.SetAttribute("addflexbility", temp.Addflexbility);
            element.SetAttribute("got", temp.got);
        }
        xmldoc.SaveToLocal("BoatInfo");
    }

    public static void SaveLevelInfo() {
        XmlDocument xmldoc = new XmlDocument();
        XmlNodeList xmlnodelist = xmldoc.GetXmlNodeList("LevelInfo", "Levels",XmlPathType.Resources);
        for (int i = 0; i < xmlnodelist.Count; i++) {
            var temp = levelDict[1001 + i];
            XmlElement element = xmlnodelist[i] as XmlElement;
            element.SetAttribute("unlock", temp.unlock);

            var modeNodeList = element.ChildNodes;
            for (int j = 0; j < modeNodeList.Count; j++) {
                // Child j takes mode j, so modelist needs an entry for every child, and each child
                // must be an element or the cast yields null.
                XmlElement ele = modeNodeList[j] as XmlElement;
                ele.SetAttribute("star", temp.modelist[j].star);
                ele.SetAttribute("besttime", temp.modelist[j].besttime);
            }
        }
        xmldoc.SaveToLocal("LevelInfo");
    }
}
