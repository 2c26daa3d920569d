using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ControlWheelUI : MonoBehaviour, IDragHandler, IPointerClickHandler, IControlUnit {

    public Text rudderText;
    public float doubleClickTime = 0.25f;
    public bool doSnap = true;
    public float snapAtValue = 175f;
    public float deltaValue = 1;

    // true if a key has to be pressed for at least threshold seconds, false if every key input should be added
    public bool sensitiveWheel;

    private float lastClickTime;
    private RectTransform goRT;
    private Vector2 outPoint;
    private float degree;
    private float LastFrameDegree;
    private float rudderValue;

    private float posKeyClickedTime = 0;
    private bool posKeyWasPressed = false;
    private float negKeyClickedTime = 0;
    private bool negKeyWasPressed = false;
    private float threshold = 0.5f; // 0.5 seconds

    void Start() {
        goRT = gameObject.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Sets the new Value for the text and sends it to the EventManager to be read by the model.
    /// </summary>
    private void NewValue() {
        rudderText.text = rudderValue.ToString("F0");
        // Both rudders always receive the same value from this wheel.
        EventManager.NEW_RUDDER1_VALUE.Dispatch(rudderValue / 100); // / 100 to get a Value between -1 and 1, same as for the thrust levers
        EventManager.NEW_RUDDER2_VALUE.Dispatch(rudderValue / 100);
    }

    /// <summary>
    /// Check the keyboard inputs and change the Value.
    /// </summary>
    private void Update() {
        if (sensitiveWheel) {
            KeyInputSensitive();
        } else {
            KeyInput();
        }

    }

    /// <summary>
    /// Checks the "RudderPitch" axis and adjusts the Value accordingly
    /// </summary>
    private void KeyInput() {
        if (Input.GetAxisRaw("RudderPitch") > 0) {
            changeValue(deltaValue * Time.unscaledDeltaTime);
        }
        if (Input.GetAxisRaw("RudderPitch") < 0) {
            changeValue(-deltaValue * Time.unscaledDeltaTime);
        }
    }

    /// <summary>
    /// <para>This method uses the inputs on buttons D,A or right/left arrow keys and modifies the value depending on how long the button is pressed.</para>
    /// <para>If the button is held for at least threshold seconds, the value changes continuously by deltaValue per second.</para>
    /// <para>When the button is released before the threshold the value will be changed by 1, else the wheel stays in place until pressed again.</para>
    /// <para>This allows small changes to the wheel on little pressings of a key, but longer pressings also change it faster.</para>
    /// </summary>
    private void KeyInputSensitive() {
        if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)) {
            if (posKeyWasPressed == false) {
                posKeyClickedTime = 0;
                posKeyWasPressed = true;
            }
        }

        if (posKeyWasPressed) {
            // The hold timer runs on scaled time, so while the simulation is paused only taps
            // change the wheel.
            posKeyClickedTime = posKeyClickedTime + Time.deltaTime;
        }

        if (posKeyWasPressed && posKeyClickedTime >= threshold) {
            changeValue(deltaValue * Time.unscaledDeltaTime);
        }

        if (Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.D)) {
            if (posKeyClickedTime < threshold) {
                changeValue(1);
            }
            posKeyWasPressed = false;
        }


        if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A)) {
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

        if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.A)) {
            if (negKeyClickedTime < threshold) {
                changeValue(-1);
            }
            negKeyWasPressed = false;
        }
    }


    private void changeValue(float diff) {
        rudderValue += diff;
        // The rudder value is kept between -100 and 100, so listeners receive -1 to 1.
        rudderValue = Mathf.Clamp(rudderValue, -100f, 100f);
        NewValue();
    }

    public void OnDrag(PointerEventData data) {
        // transforms the data.position (position of the mouse when event happens) to local Coordinates
        // so now mousedata in form of UI Coordinates
        RectTransformUtility.ScreenPointToLocalPointInRectangle(goRT, data.position, null, out outPoint);
        // calculate degree from point outPoint with 0° at north (positive y value), positive is rotate to the right
        degree = Mathf.Atan2(outPoint.x, outPoint.y) * Mathf.Rad2Deg;

        // A jump of more than 180 degrees means the pointer took the short way across the bottom of
        // the wheel. The last angle is kept, so the wheel cannot wrap from one stop to the other.
        if (Mathf.Abs(degree - LastFrameDegree) > 180) {
            degree = LastFrameDegree;
        }

        // Past plus or minus snapAtValue degrees, the angle is pinned just short of 180 so it
        // stays on the same side of the wrap check.
        if (doSnap) {
            if (degree > snapAtValue) {
                degree = 179.99f;
            }
            if (degree < (snapAtValue * -1)) {
                degree = -179.99f;
            }
        }

        LastFrameDegree = degree;

        // Angles from -180 to 180 map to rudder values from -100 to 100. For example, 90 degrees
        // gives 50.
        rudderValue = (degree / 1.8f);
        NewValue();
    }

    public void OnPointerClick(PointerEventData data) {
        // implements doubleclick
        if (Time.unscaledTime - lastClickTime < doubleClickTime) {
            // Setting lastClickTime to 0 means a third fast click starts a new pair instead of
            // resetting again.
            lastClickTime = 0;
            // LastFrameDegree is cleared too, so the next drag starts from the centre without
            // tripping the wrap check.
            degree = LastFrameDegree = 0;
            rudderValue = 0;
            NewValue();
        } else {
            lastClickTime = Time.unscaledTime;
        }
    }

    public float getCurrentValue() {
        return rudderValue;
    }

}
