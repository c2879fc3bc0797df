/*
 * Bootstraps a scene. Awake clears PlayerPrefs when the stored version id differs, calls LAwake on
 * the LBehaviours found among its children, and creates persistent objects once per app run. Start
 * then calls LStart on the same list.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameEntryBase : MonoBehaviour
{

    /// <summary>
    /// Static, so it outlives scene reloads and stops the persistent objects from being created
    /// more than once.
    /// </summary>
    static bool firstLoad = true;

	public int versionid = 20180915;
	public int sceneid = 1001;

	//Lbehaviour
	List<LBehaviour> behaviour_list;

	protected virtual void Awake()
    {
		VersionControl();
		LAwake();
		FirstLoadDo();

    }

	protected virtual void Start()
	{
		LStart();
	}

	void LAwake()
	{
		// The list captured here is reused by LStart. Only components active at this moment are
		// included; those enabled later get neither hook.
		behaviour_list = transform.GetComponentsInChildren<LBehaviour>().ChangeToList();
		for (int i = 0; i < behaviour_list.Count; i++)
		{
			behaviour_list[i].LAwake();
		}
	}

	void LStart()
	{
		for (int i = 0; i < behaviour_list.Count; i++)
		{
			behaviour_list[i].LStart();
		}
	}

	public void VersionControl()
	{
		// On a first install or a changed versionid, GameUpdate wipes every saved key, including
		// sign-in and timer data, before the new id is written.
		if (PlayerPrefs.GetInt("versionid") != versionid)
		{
			GameUpdate();
			PlayerPrefs.SetInt("versionid", versionid);
		}
	}

	/// <summary>
	/// 游戏数据更新
	/// </summary>
	public virtual void GameUpdate()
	{
		PlayerPrefs.DeleteAll();
	}
	/// <summary>
	/// 首次进入游戏所要做的事
	/// </summary>
	public virtual void FirstLoadDo()
    {
        

        if (firstLoad)
        {
			firstLoad = false;
			CreateDontDestoryGameObject();
        }

	}
	/// <summary>
	/// 实例化所有不销毁的物体
	/// </summary>
	public virtual void CreateDontDestoryGameObject()
    {
        // Loads the audio prefab from a Resources folder and keeps its instance across scene
        // loads.
        GameObject frameWork = Resources.Load<GameObject>("FrameWorkPrefab/[AudioManager]");
        DontDestroyOnLoad(Instantiate(frameWork));
	
	}

}
