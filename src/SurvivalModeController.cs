/*
 * Runs Survival mode through SurvivalPanel's timer and removes boats from the back. StartSurvival
 * starts that timer and shows tutorial step 6, and StopSurvival cancels it. EliminateLast takes
 * the last boat in BoatsManager's ranked AI list. If it is the player's, that boat stops and the
 * result is taken; otherwise the boat is deactivated and removed, and the result is taken once a
 * single boat remains.
 */
using System.Collections.Generic;
using UnityEngine;

public class SurvivalModeController : GoController
{
    BoatsManager boatsmanager;
    public override void GetCompontentsLater()
    {
        base.GetCompontentsLater();
        boatsmanager = GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager);
    }
    public void StartSurvival()
    {
        UIManager.GetPanelByName<SurvivalPanel>(UIPanelEnum.SurvivalPanel).StartTimeInvoke();
        UIManager.GetPanelByName<TutorialPanel>(UIPanelEnum.TutorialPanel).ShowTutorial(6);
    }
    public void StopSurvival()
    {
        UIManager.GetPanelByName<SurvivalPanel>(UIPanelEnum.SurvivalPanel).CancelTimeInvoke();
    }

    public void EliminateLast()
    {
        // This relies on SortBoatList keeping boatAIList in rank order, so the last entry is in
        // last place.
        BoatAI lastboat = boatsmanager.boatAIList[boatsmanager.boatAIList.Count - 1];
        if (lastboat.boatControl.player)
        {
            lastboat.boatControl.ChangeStage(BoatStage.Stop);
            LevelController lc=GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController);
            lc.GetResult();
        }
        else
        {
            lastboat.gameObject.SetActive(false);
            // Removing the boat from both lists keeps ranking and the "rank/total" display limited
            // to the boats still racing.
            boatsmanager.boatControlList.Remove(lastboat.boatControl);
            boatsmanager.boatAIList.Remove(lastboat);
            if (boatsmanager.boatControlList.Count == 1)
            {
                LevelController lc = GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController);
                lc.GetResult();
            }
        }
    }
}
