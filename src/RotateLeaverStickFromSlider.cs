/*
 * Tilts a lever model about its local x axis to match a control value received through
 * EventManager. The nested LeverType chooses one of four events in Start, and OnDestroy removes
 * the listener for the same type. type must therefore stay the same between the two calls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RotateLeaverStickFromSlider : MonoBehaviour {

    /// <summary>
    /// This nested enum is separate from the LeverType used by the other lever scripts, so values
    /// cannot be assigned between them.
    /// </summary>
    public enum LeverType {
        DrvPitchLeft,
        DrvPitchRight,
        DrehzahlLeft,
        DrehzahlRight
    }

    public LeverType type;

    public float rotationAngle = 50f;

    public float rotationOffset;

    private float currentValue;
    private Vector3 currentEul;

    private void Start() {
        switch (type) {
            case LeverType.DrvPitchLeft:
                EventManager.NEW_DRVPITCH1_VALUE.AddListener(SetDrvPitchLever);
                break;
            case LeverType.DrvPitchRight:
                EventManager.NEW_DRVPITCH2_VALUE.AddListener(SetDrvPitchLever);
                break;
            case LeverType.DrehzahlLeft:
                EventManager.NEW_REV1_VALUE.AddListener(SetRevLever);
                break;
            case LeverType.DrehzahlRight:
                EventManager.NEW_REV2_VALUE.AddListener(SetRevLever);
                break;
            default:
                // Only reached for a value outside the four members; nothing is subscribed, it
                // only logs.
                Debug.Log("No matching Type found");
                break;
        }
    }

    // sets the lever for drv pitch
    private void SetDrvPitchLever(float newValue) {
        currentValue = newValue;
        // Reading the current angles keeps y and z; only x is replaced.
        currentEul = transform.localEulerAngles;
        // Pitch values map straight to degrees: 0.5 with rotationAngle 50 and offset 0 gives 25.
        currentEul.x = currentValue * rotationAngle + rotationOffset;
        transform.localEulerAngles = currentEul;
    }

    // sets the lever for rev
    private void SetRevLever(float newValue) {
        // Rev values are first mapped from 0..1 to -1..1, so 0 gives the full negative tilt and
        // 0.5 sits at the offset; 0.75 becomes 0.5, which is 25 degrees with angle 50.
        currentValue = newValue * 2 - 1;
        currentEul = transform.localEulerAngles;
        currentEul.x = currentValue * rotationAngle + rotationOffset;
        transform.localEulerAngles = currentEul;
    }

    private void OnDestroy() {
        switch (type) {
            case LeverType.DrvPitchLeft:
                EventManager.NEW_DRVPITCH1_VALUE.RemoveListener(SetDrvPitchLever);
                break;
            case LeverType.DrvPitchRight:
                EventManager.NEW_DRVPITCH2_VALUE.RemoveListener(SetDrvPitchLever);
                break;
            case LeverType.DrehzahlLeft:
                EventManager.NEW_REV1_VALUE.RemoveListener(SetRevLever);
                break;
            case LeverType.DrehzahlRight:
                EventManager.NEW_REV2_VALUE.RemoveListener(SetRevLever);
                break;
            default:
                Debug.Log("No matching Type found");
                break;
        }
    }
}
