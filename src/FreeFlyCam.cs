/*
 * Free-flying camera. Space and left Control raise and lower it, the mouse axes turn it with pitch
 * held between -90 and 90 degrees, and the Vertical and Horizontal axes move it along its facing.
 * With LeftMouseClick set, turning only builds up while the left button is held. Holding left Alt
 * flattens movement to the horizontal plane.
 */
using UnityEngine;


public class FreeFlyCam : MonoBehaviour {

    [Header("If true, then you have to click 'left' on Mouse to rotate the cam")]
    public bool LeftMouseClick;
    public float lookSpeed = 5f;
    public float moveSpeed = 3f;
    public float upDownSpeed = 3f;
    private float rotationX = 0;
    private float rotationY = 0;

    private Vector3 tmpPos;

    // Update is called once per frame
    void Update() {
        //up / down
        if (Input.GetKey(KeyCode.LeftControl)) {
            tmpPos = transform.position;
            // The deltaTime factor makes this a per-second rate: upDownSpeed 3 times 20 moves 60
            // units a second.
            tmpPos.y -= 1f * upDownSpeed * Time.deltaTime * 20f;
            transform.position = tmpPos;
        }
        if (Input.GetKey(KeyCode.Space)) {
            tmpPos = transform.position;
            tmpPos.y += 1f * upDownSpeed * Time.deltaTime * 20f;
            transform.position = tmpPos;
        }

        //rotation
        if (LeftMouseClick) {
            if (Input.GetMouseButton(0)) {
                rotationX += Input.GetAxis("Mouse X") * lookSpeed * Time.deltaTime * 60f;
                rotationY += Input.GetAxis("Mouse Y") * lookSpeed * Time.deltaTime * 60f;
                // Clamping the stored pitch stops the camera from turning past straight up or
                // down.
                rotationY = Mathf.Clamp(rotationY, -90, 90);
            }
        } else {
            rotationX += Input.GetAxis("Mouse X") * lookSpeed * Time.deltaTime * 60f;
            rotationY += Input.GetAxis("Mouse Y") * lookSpeed * Time.deltaTime * 60f;
            rotationY = Mathf.Clamp(rotationY, -90, 90);
        }

        // Yaw is set around world up first, then pitch around the resulting left axis, so the
        // camera never rolls.
        transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
        transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);

        //position
        if (Input.GetKey(KeyCode.LeftAlt)) {
            // Zeroing y keeps the altitude; the vectors are not renormalised, so a steep downward
            // look makes this move slower.
            transform.position += new Vector3(transform.forward.x, 0f, transform.forward.z) * moveSpeed * Input.GetAxis("Vertical") * Time.deltaTime * 60f;
            transform.position += new Vector3(transform.right.x, 0f, transform.right.z) * moveSpeed * Input.GetAxis("Horizontal") * Time.deltaTime * 60f;
        } else {
            transform.position += transform.forward * moveSpeed * Input.GetAxis("Vertical") * Time.deltaTime * 60f;
            transform.position += transform.right * moveSpeed * Input.GetAxis("Horizontal") * Time.deltaTime * 60f;
        }

    }
}
