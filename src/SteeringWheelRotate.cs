/*
 * Turns the wheel model about its local y axis to follow rudder 1. The start angle is kept, and a
 * value of -1..1 adds up to 180 degrees either way.
 */
using UnityEngine;
using DG.Tweening;

public class SteeringWheelRotate : MonoBehaviour {

    private Vector3 eulerAngle;

    private float startValue;


    private void Start() {
        eulerAngle = transform.localEulerAngles;
        startValue = eulerAngle.y;

        EventManager.NEW_RUDDER1_VALUE.AddListener(RotateSteeringWheel);
    }

    private void RotateSteeringWheel(float value) {
        eulerAngle.y = (value * 180) + startValue;
        // SetUpdate(true) runs the tween on unscaled time, so the wheel still turns when
        // Time.timeScale is 0.
        transform.DOLocalRotate(eulerAngle, 0.5f).SetUpdate(true);
    }

    private void OnDestroy() {
        EventManager.NEW_RUDDER1_VALUE.RemoveListener(RotateSteeringWheel);
    }
}
