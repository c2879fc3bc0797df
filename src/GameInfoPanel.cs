/*
 * Shows the in-race readouts: rank, lap, speed, elapsed time and gold picked up. Nothing is
 * polled. In InitLater it assigns its own methods to callbacks on BoatsManager,
 * BoatTimeController, LevelController and the first boat's controller, which then push values in.
 * OnDestroy detaches those methods again. The lookups done in GetCompontents and
 * GetCompontentsLater must finish before InitLater runs, because InitLater uses boatsmanager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfoPanel : UIPanel
{
    Text roundLabel;
    Text rankLabel;
    Text rankText;
    Text roundText;
    Text speedText;
    Text timerText;

    BoatsManager boatsmanager;
    GoldModeUIPool goldModelPool;
    Text getCoinText;

    public override void GetCompontents()
    {
        base.GetCompontents();
        rankLabel = transform.Find("Rank/Label").GetComponent<Text>();
        roundLabel = transform.Find("Round/Label").GetComponent<Text>();

        rankText = transform.Find("Rank/Text").GetComponent<Text>();
        roundText = transform.Find("Round/Text").GetComponent<Text>();
        speedText = transform.Find("SpeedBack/SpeedValue").GetComponent<Text>();
        timerText = transform.Find("TimerBack/TimerValue").GetComponent<Text>();

        getCoinText = transform.Find("GetCoinIcon/X/No").GetComponent<Text>();
        goldModelPool = transform.Find("GoldModeUIPool").GetComponent<GoldModeUIPool>();
    }

    public override void GetCompontentsLater()
    {
        base.GetCompontentsLater();
        boatsmanager = GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager);
    }

    public override void InitLater()
    {
        base.InitLater();
        // Plain assignment replaces any handler already on these callbacks, so this panel becomes
        // their only receiver.
        boatsmanager.UpdateBoatInfo = UpdateInfo;
        GoManager.GetControllerByName<BoatTimeController>(GoControlEnum.BoatTimeController).UpdateTimer = UpdateTimer;
        GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController).UpdateGold = UpdateGetCoin;
        boatsmanager.boatControlList[0].UpdateSpeed = UpdateSpeed;
    }

    public void UpdateInfo(int rank, int round)
    {
        rankText.text = rank + "/" + boatsmanager.boatControlList.Count;
        // When the lap passes the level's cycle count, Racing and Prop modes cap it. With cycle 3,
        // lap 4 shows "3/3" and lap 2 shows "2/3". Survival shows the raw lap over "--", for
        // example "5/--".
        roundText.text = (round > LevelData.level.cycle ? LevelData.modetype == ModeType.Survival ? round : LevelData.level.cycle : round) + "/" + (LevelData.modetype == ModeType.Survival ? "--" : LevelData.level.cycle.ToString());
    }

    public void UpdateSpeed(int speed)
    {
        // Values are kept between -10 and 280 before display.
        speed = Mathf.Clamp(speed, -10, 280);
        speedText.text = speed.ToString();
    }

    public void UpdateTimer(string time)
    {
        timerText.text = time;
    }

    public void UpdateGetCoin(int coin, Vector3 pos)
    {
        // The count is shown times ten, so 3 pickups read "30". A count of 0, as sent by
        // LevelController.ResetGame, only updates the text and plays no flying coin.
        getCoinText.text = (coin * 10).ToString();
        if (coin > 0)
        {
            // The flying coin heads for the position of the count text's grandparent.
            goldModelPool.Show(pos, getCoinText.transform.parent.parent.position);
        }
    }

    void OnDestroy()
    {
        GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController).UpdateGold -= UpdateGetCoin;
        GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager).UpdateBoatInfo -= UpdateInfo;
        GoManager.GetControllerByName<BoatTimeController>(GoControlEnum.BoatTimeController).UpdateTimer -= UpdateTimer;
        GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager).boatControlList[0].UpdateSpeed -= UpdateSpeed;
    }

    protected override void AssignText()
    {
        base.AssignText();
        // Both labels come from DataManager.stringDict keys 1019 and 1020.
        roundLabel.text = DataManager.stringDict[1019];
        rankLabel.text = DataManager.stringDict[1020];
    }
}
