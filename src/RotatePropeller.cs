using UnityEngine;

/// <summary>
/// One VSP of the 2D kinematics view: places the steering centre (cross) off the hub by the
/// propeller's drive pitch and rudder, and turns each blade normal to the line from it to that centre.
/// </summary>
public class RotatePropeller : MonoBehaviour {

    public ControlValues cv;
    public int id;

    public RectTransform cross;
    public RectTransform[] blades;

    // Offset of the steering centre at 100 % pitch, in screen pixels.
    public float maxOffset = 40f;

    private void Update() {
        if (id == 1) {
            PlaceCentre(cv.getDrv1(), cv.getRudder1());
        } else {
            PlaceCentre(cv.getDrv2(), cv.getRudder2());
        }
    }

    /// <summary>
    /// The centre lies across the thrust: drive pitch moves it sideways, rudder pitch fore and aft.
    /// The two propellers turn opposite ways, so propeller 1 is mirrored.
    /// </summary>
    private void PlaceCentre(float drvPitch, float rudderPitch) {
        float side = (id == 1) ? -1 : 1;
        cross.position = transform.position + new Vector3(drvPitch, -rudderPitch, 0) * (side * maxOffset / 100);

        foreach (RectTransform blade in blades) {
            Vector3 toCentre = cross.position - blade.position;
            toCentre.z = 0;
            blade.right = toCentre;
        }
    }

    public void Reset() {
        PlaceCentre(0, 0);
    }
}
