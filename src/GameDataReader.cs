/*
 * Runs the base LAwake step first, then writes a debug log line.
 */
using UnityEngine;

public class GameDataReader : LBehaviour
{
    public override void LAwake()
    {
        base.LAwake();
        Debug.Log("data");
    }
}
