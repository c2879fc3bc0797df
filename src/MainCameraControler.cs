/*
 * Each physics step moves the camera part of the way toward targetTrans, with a rate of 35 ×
 * deltaTime for position and 5 × deltaTime for rotation. Position therefore catches up faster than
 * rotation.
 */
using UnityEngine;

public class MainCameraControler : LBehaviour
{
    public Transform targetTrans;
    public Transform mainCameraTrans;

    private void FixedUpdate()
    {
        mainCameraTrans.position = Vector3.Lerp(mainCameraTrans.position, targetTrans.position, Time.deltaTime * 35f);
        mainCameraTrans.rotation = Quaternion.Lerp(mainCameraTrans.rotation, targetTrans.rotation, Time.deltaTime * 5f);
    }
}
