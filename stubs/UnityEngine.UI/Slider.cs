// Stand-in for Unity UI's Slider: a value in minValue..maxValue; a change calls the onValueChanged listeners.
// Horizontal, length pixels long about its position: a drag sets the value where the pointer is, while it is interactable.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable, IDragHandler
    {
        public float length = 200f;
        public float minValue = 0f;
        public float maxValue = 1f;
        public readonly SliderEvent onValueChanged = new SliderEvent();
        private float _value;

        public float value
        {
            get { return _value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (IsInteractable()) value = minValue + Mathf.Clamp01((eventData.position.x - transform.position.x) / length + 0.5f) * (maxValue - minValue);
        }

        public class SliderEvent
        {
            private Action<float> listeners;

            public void AddListener(Action<float> call) { listeners += call; }
            public void Invoke(float v) { if (listeners != null) listeners(v); }
        }
    }
}
