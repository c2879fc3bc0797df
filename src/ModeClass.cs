/// <summary>
/// One mode of a level with its best star count and best time (0 means none yet).
/// </summary>
public class ModeClass
{
    public int id;
    public float besttime;
    public int star;
    public ModeType mode;
    public LevelClass level;

    /// <summary>
    /// Keeps the best star count and adds the gain to the player's stars; any star unlocks the
    /// next level and flags the unlock notice for the title screen.
    /// </summary>
    public void UpdateStar(int newstar)
    {
        if (newstar > star)
        {
            DataManager.player.Star += newstar - star;
            star = newstar;
        }
        LevelClass next;
        if (newstar > 0 && DataManager.levelDict.TryGetValue(level.id + 1, out next) && !next.unlock)
        {
            next.unlock = true;
            FightSceneReturnClass.type = ReturnType.UnLock;
        }
    }

    public void UpdateBestTime(float time)
    {
        if (time > 0 && (besttime == 0 || time < besttime))
        {
            besttime = time;
        }
    }

    /// <summary>
    /// Best time as minutes:seconds:hundredths, like BoatTimeController.timerhms.
    /// </summary>
    public string besttime_str
    {
        get
        {
            int seconds = (int)besttime;
            int hundredths = (int)((besttime - seconds) * 100);
            return ((seconds % 3600) / 60).ToString("00") + ":" + (seconds % 60).ToString("00") + ":" + hundredths.ToString("00");
        }
    }
}
