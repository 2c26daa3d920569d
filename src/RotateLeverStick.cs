/*
 * Tilts a lever model about its local x axis to follow a pitch or rev value from EventManager,
 * using the shared LeverType. Start subscribes one handler for the chosen type and OnDestroy
 * removes it, so type must not change in between. Other LeverType values only log and subscribe
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RotateLeverStick : MonoBehaviour {

    public LeverType type;
    public float rotationAngle = 50f;
    public float rotationOffset;

    private float currentValue;
    private Vector3 currentEul;


    #region listener methods
    private void Start() {
        switch (type) {
            case LeverType.DrvPitch1:
                EventManager.NEW_DRVPITCH1_VALUE.AddListener(SetDrvPitchLever);
                break;
            case LeverType.DrvPitch2:
                EventManager.NEW_DRVPITCH2_VALUE.AddListener(SetDrvPitchLever);
                break;
            case LeverType.Drehzahl1:
                EventManager.NEW_REV1_VALUE.AddListener(SetRevLever);
                break;
            case LeverType.Drehzahl2:
                EventManager.NEW_REV2_VALUE.AddListener(SetRevLever);
                break;
            default:
                Debug.Log("No matching Lever Type found");
                break;
        }
    }

    // sets the lever for drv pitch
    private void SetDrvPitchLever(float newValue) {
        currentValue = newValue;
        currentEul = transform.localEulerAngles;
        // Pitch arrives in the range -1..1, so rotationAngle is the full tilt either way from
        // rotationOffset.
        currentEul.x = currentValue * rotationAngle + rotationOffset;
        transform.localEulerAngles = currentEul;
    }

    // sets the lever for rev
    private void SetRevLever(float newValue) {
        // Rev arrives in the range 0..1 and is centred first: 0 gives -rotationAngle, 1 gives
        // +rotationAngle.
        currentValue = newValue * 2 - 1;
        currentEul = transform.localEulerAngles;
        currentEul.x = currentValue * rotationAngle + rotationOffset;
        transform.localEulerAngles = currentEul;
    }

    /// <summary>
    /// Removing the same handler from the same event is needed because EventManager would otherwise
    /// keep calling into a destroyed object.
    /// </summary>
    private void OnDestroy() {
        switch (type) {
            case LeverType.DrvPitch1:
                EventManager.NEW_DRVPITCH1_VALUE.RemoveListener(SetDrvPitchLever);
                break;
            case LeverType.DrvPitch2:
                EventManager.NEW_DRVPITCH2_VALUE.RemoveListener(SetDrvPitchLever);
                break;
            case LeverType.Drehzahl1:
                EventManager.NEW_REV1_VALUE.RemoveListener(SetRevLever);
                break;
            case LeverType.Drehzahl2:
                EventManager.NEW_REV2_VALUE.RemoveListener(SetRevLever);
                break;
            default:
                Debug.Log("No matching Type found");
                break;
        }
    }
    #endregion
}
