using System;

/// <summary>
/// One boat's figures as read from BoatInfo.xml, with the upgrades bought for it.
/// </summary>
public class BoatClass
{
    public int Id;
    public string Name;
    public int Price;
    public int NeedStar;
    public float Speed;
    public float Accelerate;
    public float Flexibility;
    public float Hold;
    public float Addspeed;
    public float Addaccelerate;
    public float Addflexbility;
    public bool got;

    /// <summary>
    /// Position in player.boatList, since ids run from 1001.
    /// </summary>
    public int Index { get { return Id - 1001; } }

    public float TrueSpeed { get { return Speed + Addspeed; } }
    public float TrueAccelerate { get { return Accelerate + Addaccelerate; } }
    public float TrueFlexbility { get { return Flexibility + Addflexbility; } }

    /// <summary>
    /// Each upgrade costs 100 times the number of the step being bought.
    /// </summary>
    public int Addspeedcost { get { return 100 * ((int)Math.Round(Addspeed) + 1); } }
    public int Addacceleratecost { get { return 100 * ((int)Math.Round(Addaccelerate) + 1); } }
    public int Addflexcost { get { return 100 * ((int)Math.Round(Addflexbility * 10) + 1); } }

    public void GetSpeedPlus()
    {
        Addspeed += 1;
        DataManager.SaveBoatInfo();
    }

    public void GetAcceleratePlus()
    {
        Addaccelerate += 1;
        DataManager.SaveBoatInfo();
    }

    /// <summary>
    /// Kept at one decimal so that the 0.5 cap is met exactly.
    /// </summary>
    public void GetFlexPlus()
    {
        Addflexbility = (float)Math.Round(Addflexbility * 10 + 1) / 10f;
        DataManager.SaveBoatInfo();
    }

    public void GetBoat()
    {
        got = true;
        DataManager.SaveBoatInfo();
    }
}
