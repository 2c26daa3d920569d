/*
 * Shows a signed control value as a bar growing out from the centre. Values above 8 move rightRT's
 * right or top edge outward, values below -8 move leftRT's left or bottom edge outward, and
 * anything between shows the middle image instead. Start subscribes to one pitch or rudder event
 * chosen by type, and OnDestroy removes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShowRedGreenSlider : MonoBehaviour {

    public RectTransform rightRT;
    public RectTransform leftRT;
    public Image middle;

    public LeverType type;
    public float maxValue = 100;
    public bool isHorizontal = true;

    #region listener methods
    public void Start() {
        switch (type) {
            case LeverType.DrvPitch1:
                EventManager.NEW_DRVPITCH1_VALUE.AddListener(CheckValueAndSetSlider);
                break;
            case LeverType.DrvPitch2:
                EventManager.NEW_DRVPITCH2_VALUE.AddListener(CheckValueAndSetSlider);
                break;
            case LeverType.Rudder1:
                EventManager.NEW_RUDDER1_VALUE.AddListener(CheckValueAndSetSlider);
                break;
            case LeverType.Rudder2:
                EventManager.NEW_RUDDER2_VALUE.AddListener(CheckValueAndSetSlider);
                break;
            default:
                Debug.Log("No known LeverType");
                break;
        }
    }

    public void CheckValueAndSetSlider(float value) {
        // Events carry values in -1..1; multiplying by 100 brings them back to the range of
        // maxValue.
        value *= 100f;
        if (isHorizontal) {
            // Values within plus or minus 8 count as centred.
            if (value > 8) {
                // The edge runs from -60 toward 0 as value grows: 50 with maxValue 100 gives -60 +
                // 30 = -30.
                rightRT.offsetMax = new Vector2(-60f - ((value / -maxValue) * 60f), rightRT.offsetMax.y);
                // Resetting the opposite bar to its inner edge hides it when the value changes
                // sign.
                leftRT.offsetMin = new Vector2(60, rightRT.offsetMax.y);
                middle.enabled = false;
            } else if (value < -8) {
                // Mirror of the right side: -50 gives 60 - 30 = 30 for the left edge.
                leftRT.offsetMin = new Vector2(60f - ((value / -maxValue) * 60f), leftRT.offsetMin.y);
                rightRT.offsetMax = new Vector2(-60, rightRT.offsetMax.y);
                middle.enabled = false;
            } else {
                middle.enabled = true;
                leftRT.offsetMin = new Vector2(60, rightRT.offsetMax.y);
                rightRT.offsetMax = new Vector2(-60, rightRT.offsetMax.y);
            }
        } else {
            if (value > 8) {
                // The vertical layout uses the same formula with a 50-unit half length instead of
                // 60.
                rightRT.offsetMax = new Vector2(rightRT.offsetMax.x, -50f - ((value / -maxValue) * 50f));
                leftRT.offsetMin = new Vector2(leftRT.offsetMin.x, 50);
                middle.enabled = false;
            } else if (value < -8) {
                leftRT.offsetMin = new Vector2(leftRT.offsetMin.x, 50f - ((value / -maxValue) * 50f));
                rightRT.offsetMax = new Vector2(rightRT.offsetMax.x, -50);
                middle.enabled = false;
            } else {
                middle.enabled = true;
                leftRT.offsetMin = new Vector2(leftRT.offsetMin.x, 50);
                rightRT.offsetMax = new Vector2(rightRT.offsetMax.x, -50);
            }
        }
    }

    /// <summary>
    /// Must remove from the same event Start chose, so type must not change while the object lives.
    /// </summary>
    public void OnDestroy() {
        switch (type) {
            case LeverType.DrvPitch1:
                EventManager.NEW_DRVPITCH1_VALUE.RemoveListener(CheckValueAndSetSlider);
                break;
            case LeverType.DrvPitch2:
                EventManager.NEW_DRVPITCH2_VALUE.RemoveListener(CheckValueAndSetSlider);
                break;
            case LeverType.Rudder1:
                EventManager.NEW_RUDDER1_VALUE.RemoveListener(CheckValueAndSetSlider);
                break;
            case LeverType.Rudder2:
                EventManager.NEW_RUDDER2_VALUE.RemoveListener(CheckValueAndSetSlider);
                break;
            default:
                Debug.Log("No known LeverType");
                break;
        }
    }
    #endregion
}
