/*
 * Plays a coin animation on the first child sprite that is not active, converting the world pickup
 * position into UI coordinates. If every sprite is busy, the request is dropped.
 */
using UnityEngine;

public class GoldModeUIPool : MonoBehaviour
{
    public GoldModelUI[] golduis;
    private void Awake()
    {
        golduis = GetComponentsInChildren<GoldModelUI>();
    }
    public void Show(Vector3 pos, Vector3 targetpos)
    {
        for (int i = 0; i < golduis.Length; i++)
        {
            if (!golduis[i].active)
            {
                golduis[i].GetCoinTween(pos.WorldToUgui(), targetpos);
                return;
            }
        }
    }
}
