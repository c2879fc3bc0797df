/*
 * Takes its id from its index among its siblings when it wakes.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public int id;
    public CheckPoint nextPoint;

    private void Awake()
    {
        id = transform.GetSiblingIndex();
    }
}
