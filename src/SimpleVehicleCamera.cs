/*
 * Follow camera orbiting a target. A helper object, parented beside the camera, keeps the start
 * height, follows horizontally and looks at the target. If layer 13 blocks the line to the camera,
 * the camera eases 10 units higher. Horizontal2 input or an outside targetRotation is smoothed
 * into orbit about the vertical axis.
 */
using UnityEngine;

public class SimpleVehicleCamera : MonoBehaviour {

	public GameObject target;

	public float targetRotation;
	public float difference;

	private float tempY = 1;
	private float velocity;
	private float currentRotation;
	private float vel;

	private GameObject fakeCamera;

	// Use this for initialization
	void Start () {

		tempY = transform.position.y;
		fakeCamera = new GameObject ();

		fakeCamera.transform.position = transform.position;

		fakeCamera.transform.parent = transform.parent;

		startPos = transform.localPosition;
	}

	Vector3 startPos;
	bool resetPending;
	public void ResetRotation() {

		resetPending = true;
	}

	void LateUpdate () {


	}

	void Update () {

		// ResetRotation only sets the flag; the reset happens here, restoring the local position
		// saved in Start.
		if (resetPending) {
			currentRotation = 0;
			targetRotation = 0;
			difference = 0;
			transform.localPosition = startPos;
			resetPending = false;

		}


		RaycastHit hit;

		float neededY = fakeCamera.transform.position.y;

		// The ray length is the current camera-to-target distance.
		if (Physics.Raycast (target.transform.position, -fakeCamera.transform.forward, out hit, Mathf.Abs( (transform.position - target.transform.position).magnitude ),  1 << 13)) {
			neededY = fakeCamera.transform.position.y + 10;
		}

		tempY = Mathf.SmoothDamp (tempY, neededY, ref velocity, 0.5f);

		transform.position = new Vector3 (transform.position.x, tempY, transform.position.z);

		fakeCamera.transform.LookAt (target.transform.position);

		transform.LookAt (target.transform.position);

		if (Input.GetAxis ("Horizontal2") != 0) {

			targetRotation += Input.GetAxis ("Horizontal2") * 0.1f;
			
		}

		currentRotation = Mathf.SmoothDamp (currentRotation, targetRotation, ref vel, 0.5f);

		if (currentRotation != targetRotation) {
			if(targetRotation > 0) {
				// Turns by the remaining gap times 50 times deltaTime; a gap of 0.2 at 60 fps
				// turns about 0.17 degrees.
				transform.RotateAround (target.transform.position, new Vector3 (0, 1, 0), (targetRotation - currentRotation) * 50 * Time.deltaTime);
			} else {
				transform.RotateAround (target.transform.position, new Vector3 (0, 1, 0), (targetRotation - currentRotation) * 50 * Time.deltaTime);
			}
		}

		// The helper keeps its own height, so the 10-unit lift is not fed back into neededY.
		fakeCamera.transform.position = new Vector3 (transform.position.x, fakeCamera.transform.position.y, transform.position.z);

	}
	
}
