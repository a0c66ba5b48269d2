/*
 * Message button aimed at the LobbyController that first stores its grandparent VehicleContainer's
 * asset as the lobby's current vehicle asset.
 */
using UnityEngine;

public class InteractiveGuiObjectUpgradeButton : InteractiveGuiObjectMessage {

	void Start () {
        target = FindObjectOfType<LobbyController>().gameObject;
	}

    public override void OnMouseClick()
    {
        LobbyController.currentVehicleAsset = transform.parent.parent.GetComponent<VehicleContainer>().vehicleAsset;
        base.OnMouseClick();
    }

}
