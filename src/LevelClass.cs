using System.Collections.Generic;

/// <summary>
/// One level as read from LevelInfo.xml; its modes follow ModeType order.
/// </summary>
public class LevelClass
{
    public int id;
    public string name;
    public int cycle;
    public int reward;
    public bool unlock;
    public List<ModeClass> modelist;

    /// <summary>
    /// Stars won over all modes of the level.
    /// </summary>
    public int Star
    {
        get
        {
            int sum = 0;
            for (int i = 0; i < modelist.Count; i++)
            {
                sum += modelist[i].star;
            }
            return sum;
        }
    }
}
