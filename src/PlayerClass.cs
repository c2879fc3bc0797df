using System;
using System.Collections.Generic;

/// <summary>
/// The player's saved state: coins, stars, the boats and the boat in use.
/// </summary>
public class PlayerClass
{
    public int Coin;
    public int Star;
    public BoatClass equipedBoat;
    public List<BoatClass> boatList;
    public Action getCoinAction;

    /// <summary>
    /// Adds coins (a negative amount spends them), saves at once and tells the top bar.
    /// </summary>
    public void GetCoin(int coin)
    {
        Coin += coin;
        DataManager.SavePlayerInfo();
        if (getCoinAction != null)
        {
            getCoinAction();
        }
    }
}
