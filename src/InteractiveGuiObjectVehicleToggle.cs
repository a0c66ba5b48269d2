using UnityEngine;

/// <summary>
/// Button that moves to the next vehicle and replays the animation on each toggle under the vehicle
/// GUI spot; with fewer than two vehicles it hides itself and ignores clicks.
/// </summary>
public class InteractiveGuiObjectVehicleToggle : InteractiveGuiObject {


	bool isEnabled = true;

	void LateUpdate()
	{
		if (PlayerController.playerController.vehiclesOnScene.Length < 2) {

			// isEnabled makes the hiding run once.
			if(isEnabled == true)
			{
				gameObject.GetComponent<MeshRenderer>().enabled = false;
				gameObject.GetComponentInChildren<MeshRenderer>().enabled = false;
				isEnabled = false;
				gameObject.SetActive(false);
			}
		}
	}

	public override void OnMouseClick() {
		if (isEnabled == true) {
			base.OnMouseClick();
			PlayerController.playerController.NextVehicle();

			var otherToggles = GuiController.guiController.vehicleGuiSpot.GetComponentsInChildren<InteractiveGuiObjectVehicleToggle>();
			foreach (var otherToggle in otherToggles) {
				if(otherToggle.GetComponent<Animation>() != null) 
					otherToggle.GetComponent<Animation>().Play();
			}
		}
	}
}
