using UnityEngine;

/// <summary>
/// Turns one propeller of the 2D kinematics view about its axis. The speed follows the time scale
/// when ChangeTime is called, so the propeller stands while the time does.
/// </summary>
public class Spin : MonoBehaviour {

    public float degreesPerSecond = 90f;

    private float currentSpeed;
    private Quaternion restRotation;

    private void Awake() {
        restRotation = transform.localRotation;
        ChangeTime();
    }

    private void Update() {
        transform.localRotation *= Quaternion.AngleAxis(currentSpeed * Time.unscaledDeltaTime, Vector3.forward);
    }

    /// <summary>
    /// Called by ChangeTime after the time scale has changed.
    /// </summary>
    public void ChangeTime() {
        currentSpeed = degreesPerSecond * Time.timeScale;
    }

    /// <summary>
    /// Back to the rest angle, turning at the present time scale.
    /// </summary>
    public void Reset() {
        transform.localRotation = restRotation;
        ChangeTime();
    }
}
