/*
 * Runs a race from reset to result. InitLater wires GameStart to the ReadyPanel's readyGo and
 * calls ResetGame, which clears gold, stops Survival and the clock, places boats through
 * BoatsManager.InitBoats and shows the ReadyPanel. GameStart sets the static gamestart flag and
 * starts the clock, the boats and, in Survival, the survival timer. GetResult ends the race once,
 * saves progress and opens GameResultPanel. NextLevel and ReturnStartScene move on from there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class LevelController : GoController
{
    /// <summary>
    /// The flag is static so ItemTrigger can read it without a reference to this controller.
    /// </summary>
    public static bool gamestart = false;
    public bool getresult;
    public int getGold;
    public Action<int, Vector3> UpdateGold;
    public override void InitLater()
    {
        base.InitLater();
        UIManager.GetPanelByName<ReadyPanel>(UIPanelEnum.ReadyPanel).readyGo = this.GameStart;
        ResetGame();
    }

    public void ResetGame()
    {
        gamestart = false;
        getGold = 0;
        if (UpdateGold != null)
        {
            // Zero gold is sent with a zero position, so the display resets without a coin
            // animation.
            UpdateGold(getGold, Vector3.zero);
        }
        if (LevelData.modetype == ModeType.Survival)
        {
            SurvivalModeController smc = GoManager.GetControllerByName<SurvivalModeController>(GoControlEnum.SurvivalModeController);
            smc.StopSurvival();
        }
        BoatTimeController btc = GoManager.GetControllerByName<BoatTimeController>(GoControlEnum.BoatTimeController);
        btc.StopTimer();
        SelectScene();
        UIManager.GetPanelByName(UIPanelEnum.ReadyPanel).Show();
    }

    public void NextLevel()
    {
        LevelData.levelid = LevelData.levelid + 1;
        // InitLevel activates the new level's scene object and reloads its data before ResetGame
        // places boats on it.
        LevelData.InitLevel();
        ResetGame();
    }
    public void SelectScene()
    {
        BoatsManager bm = GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager);
        bm.InitBoats();
    }
    void GameStart()
    {
        gamestart = true;
        getresult = false;
        BoatTimeController btc = GoManager.GetControllerByName<BoatTimeController>(GoControlEnum.BoatTimeController);
        btc.StartTimer();
        BoatsManager bm = GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager);
        bm.StartBoats();
        switch (LevelData.modetype)
        {
            case ModeType.Prop:
                break;
            case ModeType.Racing:
                break;
            case ModeType.Survival:
                SurvivalModeController smc = GoManager.GetControllerByName<SurvivalModeController>(GoControlEnum.SurvivalModeController);
                smc.StartSurvival();
                break;
            default:
                break;
        }
    }
    public void GetResult()
    {
        // gamestart clears on every call, but getresult lets the rest run only once per race until
        // GameStart clears it.
        gamestart = false;
        if (getresult) return;
        // Releasing the accelerate button first stops acceleration before the player's boat is set
        // to Stop.
        UIManager.GetPanelByName<OptionPanel>(UIPanelEnum.OptionPanel).acceleratetrigger.UpDo();
        BoatsManager bm = GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager);
        bm.boatControlList[0].ChangeStage(BoatStage.Stop);
        getresult = true;
        if (LevelData.modetype == ModeType.Survival)
        {
            SurvivalModeController smc = GoManager.GetControllerByName<SurvivalModeController>(GoControlEnum.SurvivalModeController);
            smc.StopSurvival();
        }
        GameResult result = new GameResult();
        BoatTimeController btc = GoManager.GetControllerByName<BoatTimeController>(GoControlEnum.BoatTimeController);
        result.rank = bm.playerRank;
        // timer and resulttimerhms are read before StopTimer zeroes the count. time_float feeds
        // the best time, and time is the displayed text.
        result.time_float = btc.timer;
        result.time = btc.resulttimerhms;
        result.Reward = LevelData.level.reward;
        // getgold is ten times the pickups, matching GameInfoPanel's display.
        result.getgold = getGold * 10;
        SaveResult(result);
        btc.StopTimer();
        UIManager.GetPanelByName<GameResultPanel>(UIPanelEnum.GameResultPanel).Show(result);
    }

    public void SaveResult(GameResult result)
    {
        // The level's Reward, not getgold, is credited. Stars and best time update on the current
        // mode, then player and level data are saved.
        DataManager.player.GetCoin(result.Reward);
        LevelData.mode.UpdateStar(result.Star);
        LevelData.mode.UpdateBestTime(result.time_float);
        DataManager.SavePlayerInfo();
        DataManager.SaveLevelInfo();
    }

    public void ReturnStartScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("StartScene");
    }
    public void GetGold(Vector3 pos)
    {
        // Each pickup adds one and pushes the new count with the pickup's position.
        getGold++;
        if (UpdateGold!=null)
        {
            UpdateGold(getGold, pos);
        }
    }

}
