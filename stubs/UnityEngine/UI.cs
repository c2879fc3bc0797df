// Stand-in for the Unity engine: UnityEngine.UI (Image, Text, Button, Slider), events and pointer interfaces.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        /// <summary>
        /// This is a plain field with no clamping, whereas Unity's fillAmount setter clamps the
        /// value to 0..1.
        /// </summary>
        public float fillAmount = 1f;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        [SerializeField] float m_Value;
        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();
        /// <summary>Clamped to 0..1; a change fires onValueChanged.</summary>
        public float value
        {
            get { return m_Value; }
            // The range is fixed at 0..1 here, whereas Unity's Slider clamps to its minValue and
            // maxValue, which default to 0 and 1.
            set { float v = Mathf.Clamp01(value); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
