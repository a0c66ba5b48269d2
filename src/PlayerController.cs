using UnityEngine;

/// <summary>
/// Holds the vehicles of the scene and which one the player drives; only its camera is active.
/// </summary>
public class PlayerController : MonoBehaviour {

	public static PlayerController playerController;
	public static WheeledVehicle currentVehicle;

	public WheeledVehicle[] vehiclesOnScene;

	void Awake () {
		playerController = this;
	}

	void Start () {
		SetCurrentVehicle (0);
	}

	public void NextVehicle () {
		SetCurrentVehicle ((System.Array.IndexOf (vehiclesOnScene, currentVehicle) + 1) % vehiclesOnScene.Length);
	}

	void SetCurrentVehicle (int index) {
		currentVehicle = vehiclesOnScene[index];
		foreach (WheeledVehicle vehicle in vehiclesOnScene) {
			if (vehicle.thirdPersonCamera != null)
				vehicle.thirdPersonCamera.gameObject.SetActive (vehicle == currentVehicle);
		}
	}
}
