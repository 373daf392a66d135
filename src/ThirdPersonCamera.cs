/*
 * Orbits a camera around a target using the mouse: Update gathers yaw and clamped pitch, then
 * LateUpdate places the camera on that orbit. When something blocks the line from the target to
 * the camera, LateUpdate moves the camera closer.
 */
using UnityEngine;

public class ThirdPersonCamera : MonoBehaviour {
	
	public Transform lookAtThis;
	const float Y_ANGLE_MIN = 0.0f;
	const float Y_ANGLE_MAX = 80.0f;
	public float currentX;
	public float distance = 1.0f;
	public float currentY = 50f;
	public float sensitivityX = 4.0f;
	public float sensitivityY = 4.0f;
	public Transform camTransform;
	public bool goAhead =true;
	private Camera cam;
	public Vector3 direccion;
	public GameObject lastDetected;
	private int noPlayerMask = - 1;
	public int lastMask;
	void Start()
	{
		camTransform = transform;
		cam= Camera.main;
		// Inverting the mask makes the raycast hit every layer except these four.
		noPlayerMask = ~ LayerMask.GetMask(new string[]{ "Posesible", "Vision", "Player", "Ground" });
	}
	
	void Update()
	{
		currentX += Input.GetAxis("Mouse X");
		currentY -= Input.GetAxis("Mouse Y");
		// Keeps pitch between 0 and 80 degrees, so the camera never orbits under the target.
		currentY = Mathf.Clamp (currentY, Y_ANGLE_MIN, Y_ANGLE_MAX);

	}
	
	void LateUpdate()
	{
		// The ray points toward the main camera's current position, not the new orbit angle. This
		// local hides the public field of the same name.
		Vector3 direccion = cam.transform.position - lookAtThis.position;
		RaycastHit hit;
		if(Physics.Raycast(lookAtThis.position,direccion,out hit,distance,noPlayerMask)){
			// Example: a wall hit 0.6 units away with distance 1 puts the camera 0.6 units out
			// along the orbit.
			float distancia= Vector3.Distance(hit.point, lookAtThis.position);
			Vector3 dir = new Vector3(0,0, -distancia);
			Quaternion rotation = Quaternion.Euler(currentY, currentX, 0);
			camTransform.position = lookAtThis.position + rotation * dir;
			// Aims at a point 1.5 units above the target's pivot.
			camTransform.LookAt(lookAtThis.position + new Vector3(0, 1.5f, 0));
		}else{
			Vector3 dir = new Vector3(0,0, -distance);
			Quaternion rotation = Quaternion.Euler(currentY, currentX, 0);
			camTransform.position = lookAtThis.position + rotation * dir;
			camTransform.LookAt(lookAtThis.position + new Vector3(0, 1.5f, 0));
		}
	}
}
