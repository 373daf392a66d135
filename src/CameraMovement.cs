/*
 * Orbits the camera around Player. Update ramps mouse-driven yaw and pitch rates. LateUpdate,
 * which Unity runs after every Update, rotates by those rates and pulls the camera toward a point
 * behind the player with a damped spring.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
	//Initial

	public GameObject Player;
	private Transform PlayerTransform;

	public float horizontalSensitivity;
	public float verticalSensitivity;
	public float distanceSensitivity = 100;
	public float distanceToPlayer = 30;

	public float maxHorSpeed = 100;
	public float accelHor = 300;
	public float maxVerSpeed = 100;
	public float accelVer = 200;

	public float springK = 500;
	public float dampingK = 100;
	private Vector3 speed = new Vector3(0, 0, 0);

	private void Awake()
	{
		PlayerTransform = Player.transform;
		transform.forward = PlayerTransform.forward;
	}

	void Start () 
	{
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
	}
	
	void Update () 
	{
		float T = Time.deltaTime;
		float X = Input.GetAxisRaw("Mouse X");
		float Y = Input.GetAxisRaw("Mouse Y");

		float targetHorSpeed = maxHorSpeed * X;
		float incremHor = targetHorSpeed - horizontalSensitivity;
		incremHor = Mathf.Clamp(incremHor, -accelHor * T, accelHor * T);
		// Despite its name, this field holds the yaw rate in degrees per second. The step is
		// capped at accelHor*T, so at T=0.02 the rate moves at most 6 per frame and reaches 100
		// from 0 in 17 frames.
		horizontalSensitivity += incremHor;

		float targetVerSpeed = maxVerSpeed * Y;
		float incremVer = targetVerSpeed - verticalSensitivity;
		incremVer = Mathf.Clamp(incremVer, -accelVer * T, accelVer * T);
		verticalSensitivity += incremVer;
	}

	void LateUpdate()
	{
		float T = Time.deltaTime;
		float Scroll = Input.GetAxisRaw("Mouse ScrollWheel");

		transform.Rotate(horizontalSensitivity * Vector3.up * T, Space.World);
		transform.Rotate(verticalSensitivity * Vector3.right * T, Space.Self);

		distanceToPlayer -= Scroll * distanceSensitivity * T;

		Vector3 posObjetivo = PlayerTransform.position - transform.forward * distanceToPlayer;
		Vector3 incremAlejarse = transform.position - posObjetivo;

		// The factor is clamped at 0 so a long frame cannot reverse the velocity. With dampingK
		// 100, any frame of 0.01 s or more zeroes the velocity, and the move becomes springK*T² of
		// the gap, which is about 14% at 60 fps.
		float redFactor = Mathf.Max(1 - dampingK * T, 0);
		speed *= redFactor;

		Vector3 forceHooke = -springK * incremAlejarse;
		speed += forceHooke * T;

		transform.position += speed * T;
	}
}
