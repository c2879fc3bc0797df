using UnityEngine;

public class BoatModelSet : LBehaviour{
    GameObject[] motuoModels; // 0-5
    public void UpdateInfo(int boatid) {
        motuoModels = new GameObject[6];
        Transform bodymodle = transform.Find("BodyModel");
        for (int i = 0; i < 6; i++) {
            motuoModels[i] = bodymodle.GetChild(i).gameObject;
        }
        for (int i = 0; i < 6; i++) {
            // Child i shows only when boatid equals 1001 + i, so ids 1001 to 1006 map to children
            // 0 to 5.
            motuoModels[i].SetActive(((i + 1001) == boatid));
        }

    }

}
