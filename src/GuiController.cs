using UnityEngine;

/// <summary>
/// Holds the vehicle GUI.
/// </summary>
public class GuiController : MonoBehaviour {

	public static GuiController guiController;

	public GameObject vehicleGuiSpot;

	void Awake () {
		guiController = this;
	}
}
