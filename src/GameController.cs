using System;
using UnityEngine;

/// <summary>
/// Cash, CC and the vehicles (the VehicleAssets under this object), saved to PlayerPrefs and loaded
/// on Awake.
/// </summary>
public class GameController : MonoBehaviour {

	public static GameController instance;
	public static int cash = 1000;
	public static int cc = 100;

	public bool isDebug = false;

	void Awake () {
		instance = this;
		cash = PlayerPrefs.GetInt ("Cash", cash);
		cc = PlayerPrefs.GetInt ("CC", cc);
		foreach (VehicleAsset vehicleAsset in GetVehicleList ()) {
			if (PlayerPrefs.GetInt ("Vehicle" + vehicleAsset.id, 0) == 1)
				vehicleAsset.isPurchased = true;
			vehicleAsset.vehicleDurability.durability = PlayerPrefs.GetFloat ("Durability" + vehicleAsset.id, vehicleAsset.vehicleDurability.durability);
		}
	}

	public static VehicleAsset[] GetVehicleList () {
		return instance.GetComponentsInChildren<VehicleAsset> (true);
	}

	// A bought vehicle is saved together with what it cost.
	public static void SaveVehicleState (int id) {
		PlayerPrefs.SetInt ("Vehicle" + id, 1);
		Save ();
	}

	public static void Save () {
		PlayerPrefs.SetInt ("Cash", cash);
		PlayerPrefs.SetInt ("CC", cc);
		foreach (VehicleAsset vehicleAsset in GetVehicleList ())
			PlayerPrefs.SetFloat ("Durability" + vehicleAsset.id, vehicleAsset.vehicleDurability.durability);
	}

	public static DateTime GetTimeNow () {
		return DateTime.Now;
	}
}
