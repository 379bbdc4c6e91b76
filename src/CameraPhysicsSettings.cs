/*
 * Tunes the CameraPhysics on the same object from the player's rigidbody speed. It widens the
 * field of view, jitters the camera offsets above a speed, and picks rotation damping by speed
 * band. Start caches the camera's initial values as baselines to restore. Because this runs in
 * Update and the camera reads its fields in LateUpdate, changes take effect in the same frame.
 */
using UnityEngine;

[System.Serializable]
public class CameraPhysicsSettings : MonoBehaviour
{
	private CameraPhysics Orbit;
	private GameObject Car;
	private	Camera	Kamera;

	public float DistanceLimit;
	public float Mph;

	private float	Distance;
	private float	FieldOfView;


	private float	ShakeHeight;
	private float	ShakeRight;
	private float	ShakeRightFrom;
	private float	ShakeRightTo = -0.02f;
	private float	ShakeHeightFrom = 1.58f;
	private float	ShakeHeightTo = 1.62f;

	private float	TargetHeight;
	private float	TargetRight;

	private float	RotationDampening;

	public bool	ShakeBool;
	public bool	DistanceBool;
	public bool	RotationBool;

	private float	MphSpeed;



	public void Start ()
	{
		Car = GameObject.FindGameObjectWithTag("Player");
		Orbit = gameObject.GetComponent<CameraPhysics>();

		RotationDampening = Orbit.rotationDampening;

		TargetHeight	= Orbit.targetHeight;
		TargetRight		= Orbit.targetRight;

		Distance = Orbit.distance;

		Kamera = gameObject.GetComponent<Camera>();
		FieldOfView			= gameObject.GetComponent<Camera>().fieldOfView;
	}

	public void Update ()
	{


		// Both values are rigidbody speed times a fixed factor: Mph drives the field of view, and
		// MphSpeed drives the shake and damping bands.
		Mph		= Car.GetComponent<Rigidbody>().velocity.magnitude * 6;
		MphSpeed= Car.GetComponent<Rigidbody>().velocity.magnitude * 2.6f;


		ShakeHeight		= Random.Range(ShakeHeightFrom,ShakeHeightTo);
		// ShakeRightFrom keeps its default of 0, so the range runs from 0 to -0.02.
		ShakeRight	= Random.Range(ShakeRightFrom,ShakeRightTo);


		if(DistanceBool == true)
		{

			// A base of 50 at speed 20 gives Mph 120 and a field of view of 54, capped at 60.
			Kamera.fieldOfView = FieldOfView + (Mph / 30)  ; 

			if(Kamera.fieldOfView > 60)
			Kamera.fieldOfView = 60; 

		}


		if(ShakeBool == true)
		{
			if(MphSpeed > 60)
			{
			Oynat();
			}
			else
			{
			Orbit.targetHeight = TargetHeight;
 			Orbit.targetRight = TargetRight;
			}
		}

		if(RotationBool == true)
		RotationDamping();


	}

	public void Oynat()
	{
 			// Replaces the cached height and side offset, rather than adding to them, with random
 			// values each frame.
 			Orbit.targetHeight = ShakeHeight;
 			Orbit.targetRight = ShakeRight;
	}


	public void RotationDamping()
	{
			// A speed of exactly 30 or 63 matches no band and falls to the cached baseline.
			if (MphSpeed < 30)
			{
			Orbit.rotationDampening =2.5f;
			}
			else if (MphSpeed > 30 && MphSpeed < 63)
			{
			Orbit.rotationDampening =3f;
			}
			else if (MphSpeed > 63)
			{
			Orbit.rotationDampening =3.9f;
			}
			else
			{
			Orbit.rotationDampening = RotationDampening;
			}
	}
}
