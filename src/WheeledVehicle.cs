using UnityEngine;

/// <summary>
/// A vehicle driven by the GUI's joystick axes: joyAxisY moves it along its forward, joyAxisX turns it
/// while it moves.
/// </summary>
public class WheeledVehicle : MonoBehaviour {

	public float joyAxisX;
	public float joyAxisY;
	public float axisX;
	public float negativeSpeedModifier = 1f;
	public float speed = 5f;
	public float turnSpeed = 45f;

	public AudioSourceController hydraulicsAudio;
	public SimpleVehicleCamera thirdPersonCamera;

	void Update () {
		HandleMovement ();
	}

	protected virtual void HandleMovement ()
	{
		axisX = joyAxisX;
		float move = joyAxisY;
		// Reverse runs at negativeSpeedModifier of the forward speed.
		if (move < 0)
			move *= negativeSpeedModifier;

		transform.position += transform.forward * move * speed * Time.deltaTime;
		transform.RotateAround (transform.position, Vector3.up, axisX * move * turnSpeed * Time.deltaTime);
	}

	public void StopMovement ()
	{
		joyAxisY = 0;
	}

	public virtual void OnButton0 ()
	{
	}
}
