/*
 * Draws a thrust diagram in screen space. A green arrow starts at the cross, runs perpendicular to
 * the line from the background centre, and scales with the rev value picked by id. For each blade,
 * a white line runs from the cross and red, yellow and blue arrows come from the green arrow's
 * angle to that blade. Points use screen x and y with distance as depth, and screenCamera turns
 * them into world points.
 */
using System;
using UnityEngine;

public class DrawLines : MonoBehaviour {

	public Camera screenCamera;

	public ControlValues cv;

	public RectTransform background;
	public int id;

	public RectTransform cross;

	public RectTransform[] blades;

	public LineRenderer[] whiteLines;

	public LineRenderer greenArrow;
	public RectTransform greenArrowTip;

	public LineRenderer[] redLines;
	public RectTransform[] redTips;

	public LineRenderer[] blueLines;
	public RectTransform[] blueTips;

	public LineRenderer[] yellowLines;
	public RectTransform[] yellowTips;

	public float distance = 0.925f;

	public Vector3 distanceSmallArrows = new Vector3(0, 0, -0.05f);

	public float maxLengthTotalThrust = 100f;
	
	// Update is called once per frame
	void Update () {

		var greenArrowVector = new Vector3();

		Vector3 p1 = new Vector3(cross.position.x, cross.position.y, distance);

		Vector3 outVec = p1 - background.position;

		var magnitude = outVec.magnitude;

		// OrthoNormalize normalises outVec and makes greenArrowVector a unit vector orthogonal to
		// it, giving the green direction.
		Vector3.OrthoNormalize(ref outVec, ref greenArrowVector);

		greenArrowVector *= magnitude/2;

		if (id == 1) {
			// Adding 0.1 keeps a short arrow visible at zero rev; rev 50 gives half the radius
			// times 0.6. Id 1 points the other way.
			greenArrowVector *= (cv.getRev1() / 100) + 0.1f;
			greenArrowVector*= -1;
		} else {
			greenArrowVector *= (cv.getRev2() / 100) + 0.1f;
		}

		//companensate small effect of the distance to the cam
		greenArrowVector.z = 0;

		drawArrow(greenArrow, greenArrowTip, p1, p1 + greenArrowVector);

		for (int i = 0; i < blades.Length; i++) {
			Vector3 p2 = new Vector3(blades[i].position.x, blades[i].position.y, distance);
			drawLine(whiteLines[i], p1, p2);

			Vector3 p3 = p2 - p1;
			p3.Normalize();


			var angle1 = Vector3.Angle(greenArrowVector, p3) * Mathf.Deg2Rad;

			Vector3 yellow1 = greenArrowVector * Mathf.Abs(Mathf.Cos(angle1)) / 1.5f;
			var yellow1Magnitude = yellow1.magnitude;

			// Red length is green length times cos squared over 1.5: at 60 degrees, cos 0.5 gives
			// one sixth of green.
			var red1Magnitude = yellow1Magnitude * Mathf.Abs(Mathf.Cos(angle1));

			yellow1.Normalize();
			yellow1 *= red1Magnitude;

			//compensate small effect of the distance to the cam
			yellow1.z = 0; 

			drawArrow(redLines[i], redTips[i], p2, p2 + yellow1);

			Vector3 yellow2 = (p3 * yellow1Magnitude);

			// yellow2 lies along the blade; flipping it keeps it on the red arrow's side.
			if (Vector3.Angle(yellow1, yellow2) > 90) {
				yellow2 *= -1;
			}

			yellow2.z = 0; //compensate small effect of the distance to the cam

			drawArrow(yellowLines[i], yellowTips[i], p2 + yellow1, p2 + yellow2);

			drawArrow(blueLines[i], blueTips[i], p2 + distanceSmallArrows, p2 + yellow2 + distanceSmallArrows);
		}
	}

	private void drawArrow(LineRenderer lr, RectTransform arrowTip, Vector3 start, Vector3 end) {
		lr.SetPosition(0, screenCamera.ScreenToWorldPoint(start));
		lr.SetPosition(1, screenCamera.ScreenToWorldPoint(end));
		// The tip takes the screen point directly, while the line uses world points.
		arrowTip.position = end;
		arrowTip.right = end - start;
	}

	private void drawLine(LineRenderer lr, Vector3 start, Vector3 end) {
		lr.SetPosition(0, screenCamera.ScreenToWorldPoint(start));
		lr.SetPosition(1, screenCamera.ScreenToWorldPoint(end));
	}
}
