/// <summary>
/// The outcome of one race: the first three places earn 3, 2 and 1 stars and count as complete.
/// </summary>
public class GameResult
{
    public int rank;
    public float time_float;
    public string time;
    public int getgold;
    int reward;

    /// <summary>
    /// The level's reward plus the coins picked up.
    /// </summary>
    public int Reward
    {
        get { return reward + getgold; }
        set { reward = value; }
    }

    public int Star
    {
        get { return rank >= 1 && rank <= 3 ? 4 - rank : 0; }
    }

    public bool Complete
    {
        get { return Star > 0; }
    }
}
