/*
 * Static holder for the selected level and mode. levelid keys DataManager.levelDict and also picks
 * a child of "[Scenes]/Levels", where level 1001 is child 0. modeindex picks both the mode entry
 * and ModeType by a cast. Awake activates only the current level's object and Start loads its
 * data; InitLevel does both again when the level changes.
 */
using UnityEngine;

public class LevelData : MonoBehaviour
{
    public static int levelid = 1001;
    public static int modeindex;
    public static ModeType modetype;
    public static LevelClass level;
    public static ModeClass mode;

    private void Awake()
    {
        InitScene();
    }

    void Start()
    {      
        GetLevel();
    }

    public static void GetLevel()
    {
        level = DataManager.levelDict[levelid];
        mode = level.modelist[modeindex];
        modetype = (ModeType)modeindex;
        // The music track is numbered from levelid minus 1000, so level 1001 plays track 1.
        BGMManager.PlayBgmClip(levelid - 1000);
        GameObject items = GameObject.Find("[Scenes]").transform.Find("Levels/Level" + levelid + "/Items").gameObject;
        // The level's Items object is active only in Prop mode.
        switch (modetype)
        {
            case ModeType.Racing:
                items.SetActive(false);
                break;
            case ModeType.Prop:
                items.SetActive(true);
                break;
            case ModeType.Survival:
                items.SetActive(false);
                break;
            default:
                break;
        }
    }

    public static void InitScene()
    {
        Transform scenes = GameObject.Find("[Scenes]").transform.Find("Levels");
        for (int i = 0; i < scenes.childCount; i++)
        {
            // Child i is active only when i + 1001 equals levelid; for example, levelid 1003 shows
            // child 2.
            scenes.GetChild(i).gameObject.SetActive(i + 1001 == levelid);
        }
    }

    public static void InitLevel()
    {
        InitScene();
        GetLevel();
    }
}
