using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class TestScript : MonoBehaviour
{
    public string xx;
    public int gold;
    public Text text;
    public TextAsset xmltext;
    public RectTransform rect;




    public AudioSource audiosource;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Every left click starts both tweens again, and nothing stops runs from overlapping.
        if (Input.GetMouseButtonDown(0))
        {
            AddGoldTween.addgoldtween.StartTween(rect, text.rectTransform);
            // The log fires when the tween returned by TextChangeTween completes.
            TextExtend.OnComplete(TextExtend.TextChangeTween(text, 5000), ()=> {
                Debug.Log("执行完毕");
            });
        }
    }
}
