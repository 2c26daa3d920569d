/*
 * Sets the global time scale from the Slider on the same object and shows it with one decimal, for
 * example 1.5 as "1.5 x".
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeTime : MonoBehaviour {

    public Spin spinScriptPropeller1;

    public Spin spinScriptPropeller2;

    public Text textField;

    private Slider attachedSlider;


    private void Awake() {
        attachedSlider = gameObject.GetComponent<Slider>();
        attachedSlider.value = 1f;
        textField.text = "1.0 x";
    }

    public void ChangeTimeByValue(float value) {
        // Slider values at or below 0.07 become 0, which stops all scaled time.
        if(value <= 0.07f) { // if slider is near to 0 we want it stopped
            value = 0f;
        }
        Time.timeScale = value;
        // for stopping and starting the propellers
        if (spinScriptPropeller1.isActiveAndEnabled) {
            // Only the first propeller's state is checked before both are told about the new time
            // scale.
            spinScriptPropeller1.ChangeTime();
            spinScriptPropeller2.ChangeTime();
        }
        textField.text = value.ToString("F1") + " x";
    }
}
