/*
 * Each LateUpdate puts the camera at a fixed height above the target, looking down with the
 * target's right as up.
 */
using UnityEngine;

public class TopViewCamera : MonoBehaviour {
    public float height = 10;
    public Transform target;

    private Vector3 pos;

    private void LateUpdate() {
        pos = target.position;
        pos.y = height;
        transform.position = pos;
        transform.LookAt(target, target.right);
    }
}
