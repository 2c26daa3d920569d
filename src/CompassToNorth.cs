using UnityEngine;

public class CompassToNorth : MonoBehaviour {

    public Transform boatT;
    private Vector3 pos;
    private float angle;

    //calculates the angle between the relative north and the compass translation so that it rotates to the north direction
    private Vector3 north = new Vector3(-1, 0, 0);

    void Update() {
        pos = boatT.InverseTransformDirection(north);
        // The local direction is remapped onto the compass plane before the angle is taken. The
        // order matters, because pos.x is read before it is overwritten.
        pos.y = -pos.x;
        pos.x = -pos.z;
        angle = Mathf.Atan2(pos.y, pos.x);
        angle = angle * Mathf.Rad2Deg;
        angle = angle - 90;
        // Subtracting 90 then taking 360 minus the result turns the math angle into a clockwise
        // bearing with 0 at the top.
        angle = 360 - angle;

        // The compass keeps its own tilt about x and y; only z turns to north.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, angle);
    }
}
