/*
 * Places a camera behind a tagged target each frame, either orbiting under mouse control or
 * trailing the tagged player's heading. Update handles the V toggle and resets pitch. LateUpdate
 * then turns the yaw x, the pitch y and the zoom distance into a rotation and a position, so the
 * camera moves after everything else has moved that frame. Height and side offset are public, and
 * other components can rewrite them every frame.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CameraPhysics : MonoBehaviour {
	public Transform target;
	public GameObject Player;
	public float targetHeight = 2f;
	public float targetRight;
	public float distance = 6f;
	public float maxDistance = 20;
	public float minDistance = 5;
	public float rotationDampening = 3f;

	public float Yukseklik;
	
	public bool RotationCamera;
	public bool prevButtonRight;

	private float xSpeed = 250f;
	private float ySpeed = 120f;

	private float yMinLimit = -10;
	private float yMaxLimit = 80;
	private float zoomRate = 1;

	private float x = 0.0f;
	private float y = 0.0f;

	private bool isColliding;
	private float distmod;

	private Transform myTransform;	
	
	public	float speed;


	public void Start () {
		target = GameObject.FindGameObjectWithTag("Target").transform;
		myTransform = transform;
		Vector3 angles = myTransform.eulerAngles;
		x = angles.y;
		// Pitch starts from Yukseklik rather than from the transform's current pitch.
		y = Yukseklik;

		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		
		Player = GameObject.FindGameObjectWithTag("Player");
	}

	public void Update () {

		if(Input.GetKeyDown(KeyCode.V))
			RotationCamera = !RotationCamera;

		// With orbiting off, pitch snaps back to Yukseklik every frame, undoing any mouse pitch.
		if(!RotationCamera)
			y = Yukseklik;
	}

	public void LateUpdate () {
		if (!target)
			return;

		if(RotationCamera == true)
		{
			x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
		}
		else
		{
			if(prevButtonRight == true)
			{	
				// Forward velocity in the player's local space, tripled, so it is negative while
				// reversing.
				speed = Player.GetComponent<Rigidbody>().transform.InverseTransformDirection(Player.GetComponent<Rigidbody>().velocity).z*3;
				
				float wantedAngleY = Player.GetComponent<Transform>().eulerAngles.y;
				float cameraEulerAngleY = myTransform.eulerAngles.y;
				
				// Reversing faster than -2 turns the camera to look at the car from the front.
				if(speed < -2)
					wantedAngleY = Player.GetComponent<Transform>().eulerAngles.y + 180;
				
				// Eases the yaw toward the wanted angle, and a larger rotationDampening closes the
				// gap faster.
				x = Mathf.LerpAngle(cameraEulerAngleY, wantedAngleY, rotationDampening * Time.deltaTime);
			}
		}

		// Zoom scales with the current distance: at 6, a scroll of 0.1 brings it to 5.4 before
		// clamping.
		distance -= Input.GetAxis ("Mouse ScrollWheel") * zoomRate * Mathf.Abs (distance);
		distance = Mathf.Clamp (distance, minDistance, maxDistance);

		y = ClampAngle (y, yMinLimit, yMaxLimit);

		Quaternion rotation = Quaternion.Euler (y, x, 0);
		Vector3 trueTargetPosition = new Vector3 (0, -targetHeight, 0) - rotation * Vector3.right * targetRight;
		
		// Puts the camera distance behind the target along its view, targetHeight above it and
		// targetRight to its right.
		Vector3 position = target.position - (rotation * Vector3.forward * (distance-distmod) + trueTargetPosition);
		
		myTransform.rotation = rotation;
		myTransform.position = position;
	}
	
	/// <summary>
	/// Wraps once by 360 and then clamps, so -370 becomes -10, which lies inside [-10, 80].
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
