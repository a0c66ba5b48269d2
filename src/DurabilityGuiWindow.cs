/*
 * A GuiWindow that also holds one vehicle asset, set elsewhere.
 */
using UnityEngine;

public class DurabilityGuiWindow : GuiWindow {

	public VehicleAsset currentVehicle;
}
