/*
 * Counts frames in Update. Once a second, UpdateFps copies the count into trueframe and resets it,
 * and OnGUI draws that number near the top-left.
 */
using UnityEngine;

//功能：将该脚本添加到任意场景中的任意对象，运行程序后，则可看到左上角显示的实时帧速率
[AddComponentMenu("_Custom/ShowFps")]
public class ShowFps : MonoBehaviour {
    public int frame;
    public int trueframe;

    private void Start()
    {
        InvokeRepeating("UpdateFps", 0, 1);
    }


    private void Update()
    {
        frame++;

       
    }

    public void UpdateFps()
    {
        trueframe = frame;
        frame = 0;
    }

    void OnGUI()
    {
        GUI.Label(new Rect(30, 10, 500, 400), trueframe.ToString());
    }
}
