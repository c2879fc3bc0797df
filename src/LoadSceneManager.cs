/*
 * Stores the chosen level id and mode index in static LevelData and sets
 * FightSceneReturnClass.active before loading FightScene, so the values outlive the scene change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneManager : GoController {

	public void LoadFightScene(int levelid,int modeindex){
		LevelData.levelid = levelid;
		LevelData.modeindex = modeindex;
		FightSceneReturnClass.active = true;
		SceneManager.LoadScene ("FightScene");
	}
}
