/*
 * Turns a horizontal drag into orbit for the current vehicle's camera. While held, the drag
 * distance since press plus the camera's stored difference becomes its target rotation; release
 * commits that as the new difference, and a short tap resets the camera instead.
 */
using UnityEngine;

public class InteractiveGuiObjectCameraRotate : InteractiveGuiObject
{
	private float startPosition;
	bool isHolding;
	private Vector3 lastHitPosition;
	private float lastHoldingRotation;
	private float tapStart;

    public override void OnMouseHold(Vector3 hitPosition)
    {
    	// A zero hit keeps the last real position, so the drag does not jump.
    	if ( hitPosition != Vector3.zero )
    		lastHitPosition = hitPosition;

		if ((PlayerController.currentVehicle != null) ) {
			if (isHolding == false) {
				startPosition = lastHitPosition.x;
				isHolding = true;
			} else {
				PlayerController.currentVehicle.thirdPersonCamera.targetRotation =  lastHitPosition.x - startPosition + PlayerController.currentVehicle.thirdPersonCamera.difference;
			}

			lastHoldingRotation = lastHitPosition.x;
		}
    }

	public override void OnMouseButtonUp(){
		if ((PlayerController.currentVehicle != null) ) {


			isHolding = false;

			// A tap is under 0.3 s with under 0.4 of horizontal travel.
			if(Time.time < tapStart + 0.3f && Mathf.Abs(startPosition - lastHoldingRotation) < 0.4f)
			{
				PlayerController.currentVehicle.thirdPersonCamera.ResetRotation();
				startPosition = lastHitPosition.x;
			}
			else{
				PlayerController.currentVehicle.thirdPersonCamera.difference = PlayerController.currentVehicle.thirdPersonCamera.targetRotation;
			}
		}
	}

	public override void OnMouseButtonDown() {
		if ((PlayerController.currentVehicle != null) ) 
		{
			tapStart = Time.time;
		}
	}
}
