/*
 * Moves the camera between a rear and a front mount as the ship changes direction, and keeps it
 * aimed at lookAt each frame; followBehind records the current mount so each tween starts once.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

    public Transform lookAt;
    public ShipMovement ship;
    public Transform posFront;
    public Transform posBack;

    public bool followBehind = true;

    private void Start() {
        transform.localPosition = posBack.localPosition;
        followBehind = true;
        transform.LookAt(lookAt);
    }

    private void Update() {
        // The gap between -0.5 and 0.5 keeps the camera from flipping mounts while speed hovers
        // near zero.
        if (followBehind && ship.Speed < -0.5f) {
            TweenManager.lerpFullTransfrom(transform, posFront, 2);
            followBehind = false;
        }
        if (followBehind == false && ship.Speed > 0.5f) {
            TweenManager.lerpFullTransfrom(transform, posBack, 2);
            followBehind = true;
        }
        transform.LookAt(lookAt);
    }

    public void setPositionFront() {
        transform.localPosition = posFront.localPosition;
        followBehind = false;
        transform.LookAt(lookAt);
    }

    public void setPositionBack() {
        transform.localPosition = posBack.localPosition;
        followBehind = true;
        transform.LookAt(lookAt);
    }
}
