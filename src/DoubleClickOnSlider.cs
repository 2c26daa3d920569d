using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Modify clicks to accept as valid double-click of a Slider.
/// </summary>
public class DoubleClickOnSlider : MonoBehaviour, IPointerClickHandler {

    public float doubleClickTime = 0.25f;
    public float resetValue;

    private float lastClickTime;
    private Slider attachedSlider;

    private void Awake() {
        attachedSlider = gameObject.GetComponent<Slider>();
    }

    // use this if you have a canvas with graphic raycaster
    // also, attach this script to the same object as the Slider, and you need an EventSystem in your scene
    public void OnPointerClick(PointerEventData data) {
        // implements doubleclick
        if (Time.unscaledTime - lastClickTime < doubleClickTime) {
            // The time is zeroed after a reset, so a triple click resets only once.
            lastClickTime = 0;
            // Setting the value fires the slider's onValueChanged, so its listeners run as for a
            // drag.
            attachedSlider.value = resetValue;
        } else {
            lastClickTime = Time.unscaledTime;
        }
    }
}
