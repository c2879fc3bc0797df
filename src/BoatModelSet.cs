/*
 * Shows the one child of BodyModel matching the boat id, where child i stands for id 1001+i. For
 * example, id 1003 activates child 2.
 */
using UnityEngine;

public class BoatModelSet : LBehaviour{
    GameObject[] boatModels; // 0-5
    public void UpdateInfo(int boatid) {
        boatModels = new GameObject[6];
        Transform bodymodel = transform.Find("BodyModel");
        for (int i = 0; i < 6; i++) {
            boatModels[i] = bodymodel.GetChild(i).gameObject;
        }
        for (int i = 0; i < 6; i++) {
            boatModels[i].SetActive(((i + 1001) == boatid));
        }

    }

}
