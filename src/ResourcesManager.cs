/*
 * Loads the game's XML data into DataManager's static dictionaries once per run. The first LAwake
 * with firstload still true reads levels, strings, boats and the player, then records in
 * PlayerPrefs that later launches read the saved local copies. Each loader builds a fresh
 * dictionary and fills it from one XML node list; when it read the bundled Resources copy, it
 * saves that document locally. Boats must load before the player, whose boat list is built from
 * boatDict.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class ResourcesManager : LBehaviour
{
    /// <summary>
    /// Set on every LAwake, even when loading is skipped, so it points at the latest instance.
    /// </summary>
    public static ResourcesManager resourcesManager;
    /// <summary>
    /// Static, so it survives scene reloads and later instances skip loading.
    /// </summary>
    public static bool firstload=true;
    public static XmlPathType loadtype;
    public Material[] boatMaterials;
    public Material[] bodyMaterials;

    public override void LAwake()
    {
        resourcesManager = this;
        if(firstload)
        {
            firstload = false;
            // A stored 0 (the default when the key is absent) means the bundled Resources copy is
            // read; any other value reads the saved copies from persistentDataPath (Local).
            loadtype = PlayerPrefs.GetInt("loadtype") == 0 ? XmlPathType.Resources : XmlPathType.Local;
            LoadLevelXml();
            LoadStringXml();
            LoadBoatXml();
            LoadPlayerXml();
            // Written only after all four loads, so the next launch reads 1 here.
            PlayerPrefs.SetInt("loadtype", 1);//加载数据
        }
    }

    /// <summary>
    /// 加载关卡的数据xml文件
    /// </summary>
    public void LoadLevelXml()
    {
        XmlDocument document = new XmlDocument();
        XmlNodeList levelList = document.GetXmlNodeList("LevelInfo", "Levels", loadtype);
        DataManager.levelDict = new Dictionary<int, LevelClass>();
        for (int i = 0; i < levelList.Count; i++)
        {
            XmlElement levelNode = levelList[i] as XmlElement;
            LevelClass level = new LevelClass();
            level.id = levelNode.GetAttribute<int>("id");
            // English builds read the ename attribute, others read name.
            level.name = levelNode.GetAttribute(SellerioKit.IFEnglish ? "ename" : "name");
            level.cycle = levelNode.GetAttribute<int>("cycle");
            level.reward = levelNode.GetAttribute<int>("reward");
            // Only the exact string True counts; the comparison is case-sensitive, so true or an
            // absent attribute (empty string) gives false.
            level.unlock = levelNode.GetAttribute("unlock").Equals("True");

            level.modelist = new List<ModeClass>();
            // Every child node is treated as a mode element, and each mode keeps a back reference
            // to its level.
            XmlNodeList modelist = levelNode.ChildNodes;
            for (int j = 0; j < modelist.Count; j++)
            {
                XmlElement modeNode = modelist[j] as XmlElement;
                ModeClass mode = new ModeClass();
                mode.id = modeNode.GetAttribute<int>("id");
                mode.besttime = modeNode.GetAttribute<float>("besttime");
                mode.star = modeNode.GetAttribute<int>("star");
                mode.mode = modeNode.GetAttribute("type").ToEnum<ModeType>();
                mode.level = level;
                level.modelist.Add(mode);
            }
            // Dictionary.Add throws if two levels share an id.
            DataManager.levelDict.Add(level.id, level);
        }

        // Only a Resources read is copied to local storage; a Local read already came from there.
        if(loadtype == XmlPathType.Resources)XmlExtend.SaveToLocal(document, "LevelInfo");
    }

    /// <summary>
    /// 加载船的数据xml文件
    /// </summary>
    private void LoadBoatXml()
    {
        XmlDocument document = new XmlDocument();
        XmlNodeList boatList = document.GetXmlNodeList("BoatInfo", "Boats", loadtype);
        DataManager.boatDict = new Dictionary<int, BoatClass>();
        for (int i=0;i<boatList.Count;i++)
        {
            XmlElement boatnode = boatList[i] as XmlElement;
            BoatClass boat = new BoatClass();
            boat.Id = boatnode.GetAttribute<int>("id");
            boat.Name = boatnode.GetAttribute<string>("name");
            boat.Price = boatnode.GetAttribute<int>("price");
            boat.NeedStar = boatnode.GetAttribute<int>("needstar");
            boat.Speed = boatnode.GetAttribute<float>("speed");
            boat.Accelerate = boatnode.GetAttribute<float>("accelerate");
            boat.Flexibility = boatnode.GetAttribute<float>("flexibility");
            boat.Hold = boatnode.GetAttribute<float>("hold");
            boat.Addspeed = boatnode.GetAttribute<float>("addspeed");
            boat.Addaccelerate = boatnode.GetAttribute<float>("addaccelerate");
            boat.Addflexbility = boatnode.GetAttribute<float>("addflexbility");
            boat.got = boatnode.GetAttribute("got").Equals("True");
            DataManager.boatDict.Add(boat.Id, boat);
        }
        if (loadtype == XmlPathType.Resources) XmlExtend.SaveToLocal(document, "BoatInfo");
    }

    /// <summary>
    /// 加载玩家的数据xml文件
    /// </summary>
    private void LoadPlayerXml()
    {
        XmlDocument document = new XmlDocument();
        XmlNodeList roots = document.GetXmlNodeList("PlayerInfo", "Root", loadtype);
        // Only the first Root node is read.
        XmlElement root = roots[0] as XmlElement;
        DataManager.player = new PlayerClass();
        var player = DataManager.player;
        player.Star = root.GetAttribute<int>("star");
        player.Coin = root.GetAttribute<int>("coin");
        int boatid = root.GetAttribute<int>("equipedboatid");
        player.boatList = new List<BoatClass>();
        // Boat ids must run 1001 to 1000+N with no gaps for N boats; e.g. three boats look up
        // 1001, 1002 and 1003, and a missing id throws KeyNotFoundException.
        for (int i=0;i<DataManager.boatDict.Count;i++)
        {
            BoatClass boat = DataManager.boatDict[i+1001];
            player.boatList.Add(boat);
            // If no boat matches equipedboatid, equipedBoat is not assigned here.
            if(boat.Id==boatid)
                player.equipedBoat = boat;
        }
        if (loadtype == XmlPathType.Resources) XmlExtend.SaveToLocal(document, "PlayerInfo");
    }

    private void LoadStringXml()
    {
        XmlDocument document = new XmlDocument();
        // Strings always come from the bundled Resources file and are never saved locally,
        // whatever loadtype is.
        XmlNodeList stringlist = document.GetXmlNodeList("Str_CN", "Strings", XmlPathType.Resources);
        DataManager.stringDict = new Dictionary<int, string>();
        for (int i = 0; i < stringlist.Count; i++)
        {
            XmlElement stringnode = stringlist[i] as XmlElement;
            int id = stringnode.GetAttribute<int>("id");
            // English builds take etext, others text.
            string text = stringnode.GetAttribute(SellerioKit.IFEnglish ? "etext" : "text");
            DataManager.stringDict.Add(id, text);
        }
    }
}
