using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A lever value runs in lever units between lever.minValue and lever.maxValue. Listeners receive
/// it divided by 100, so 100 arrives as 1.
/// </summary>
public class ControlLever : MonoBehaviour, IControlUnit {

    public Text valueTxt;
    public float deltaValue; //value for one full second

    public Lever lever;
    public bool normalKeyInput; // true if every key input should be added, false if a key has to be pressed for at least threshold seconds 

    private float currValue;

    private float posKeyClickedTime = 0;
    private bool posKeyWasPressed = false;
    private float negKeyClickedTime = 0;
    private bool negKeyWasPressed = false;
    private float threshold = 0.5f; // 0.5 seconds


    public float getCurrentValue() {
        return currValue;
    }

    private void Update() {
        // Keys are ignored while the lever's other axis has input, so two inputs cannot move the
        // same value in one frame.
        if (Input.GetAxis(lever.otherAxisOnly) == 0) {
            if (normalKeyInput) {
                checkKeyInput();
            } else {
                checkKeyInputSensible();
            }
        }
    }

    private void changeValue(float diff) {
        currValue += diff;
        currValue = Mathf.Clamp(currValue, lever.minValue, lever.maxValue);
        SetNewValue(currValue);
    }

    public void SetNewValue(float newValue) {
        valueTxt.text = newValue.ToString("F0");
        currValue = newValue;
        // The displayed and stored value stays in lever units. Only the dispatched copy is scaled,
        // so 75 is sent as 0.75.
        newValue /= 100;
        switch (lever.type) {
            case LeverType.DrvPitch1:
                EventManager.NEW_DRVPITCH1_VALUE.Dispatch(newValue);
                break;
            case LeverType.DrvPitch2:
                EventManager.NEW_DRVPITCH2_VALUE.Dispatch(newValue);
                break;
            case LeverType.Drehzahl1:
                EventManager.NEW_REV1_VALUE.Dispatch(newValue);
                break;
            case LeverType.Drehzahl2:
                EventManager.NEW_REV2_VALUE.Dispatch(newValue);
                break;
        }
    }


    /// <summary>
    /// Checks the keyboard for the lever's keys and adjusts the Value accordingly.
    /// </summary>
    private void checkKeyInput() {
        if (Input.GetKey(lever.posKey) || Input.GetKey(lever.posAltKey)) {
            // Unscaled time keeps the lever moving while the time scale is 0.
            changeValue(deltaValue * Time.unscaledDeltaTime);
        }

        if (Input.GetKey(lever.negKey) || Input.GetKey(lever.negAltKey)) {
            changeValue(-deltaValue * Time.unscaledDeltaTime);
        }
    }


    /// <summary>
    /// <para>This method uses the inputs on the lever's keys and modifies the value depending on how long the key is pressed.</para>
    /// <para>If the key is held for at least threshold seconds, the value changes continuously by deltaValue per second.</para>
    /// <para>When the key is released before the threshold the value will be changed by 1, else the lever stays in place until pressed again.</para>
    /// <para>This allows small changes to the lever on little pressings of a key, but longer pressings also change it faster.</para>
    /// </summary>
    private void checkKeyInputSensible() {
        if (Input.GetKeyDown(lever.posKey) || Input.GetKeyDown(lever.posAltKey)) {
            if (posKeyWasPressed == false) {
                posKeyClickedTime = 0;
                posKeyWasPressed = true;
            }
        }

        if (posKeyWasPressed) {
            // The hold time uses scaled deltaTime, so with the time scale at 0 a held key never
            // reaches the threshold and only tap steps of 1 apply.
            posKeyClickedTime = posKeyClickedTime + Time.deltaTime;
        }

        if (posKeyWasPressed && posKeyClickedTime >= threshold) {
            changeValue(deltaValue * Time.unscaledDeltaTime);
        }

        if (Input.GetKeyUp(lever.posKey) || Input.GetKeyUp(lever.posAltKey)) {
            // A short tap adds exactly 1 on release, in addition to any change already made while
            // the key was held.
            if (posKeyClickedTime < threshold) {
                changeValue(1);
            }
            // Clearing the flag here lets the next key-down restart the timer. Pressing the second
            // key of the pair while one is held does not restart it.
            posKeyWasPressed = false;
        }

        if (Input.GetKeyDown(lever.negKey) || Input.GetKeyDown(lever.negAltKey)) {
            if (negKeyWasPressed == false) {
                negKeyClickedTime = 0;
                negKeyWasPressed = true;
            }
        }

        if (negKeyWasPressed) {
            negKeyClickedTime = negKeyClickedTime + Time.deltaTime;
        }

        if (negKeyWasPressed && negKeyClickedTime >= threshold) {
            changeValue(-deltaValue * Time.unscaledDeltaTime);
        }

        if (Input.GetKeyUp(lever.negKey) || Input.GetKeyUp(lever.negAltKey)) {
            if (negKeyClickedTime < threshold) {
                changeValue(-1);
            }
            negKeyWasPressed = false;
        }
    }

}
