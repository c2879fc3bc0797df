/*
 * Overrides LAwake only to call the base implementation, adding nothing of its own.
 */
using UnityEngine;

public class TestLBehaviour : LBehaviour
{
    public override void LAwake()
    {
        base.LAwake();
    }
}
