using UnityEngine;

/// <summary>
/// One vehicle's data: its name, prices, icon and wear.
/// </summary>
public class VehicleAsset : MonoBehaviour {

	// Below this durability the vehicle needs repair; maxRepair is full durability.
	public static float damageEdgeValue = 50f;
	public static float maxRepair = 100f;

	public int id;
	public bool isPurchased;
	public SoLocalizationText vehicleName;
	public int price;
	public int CCprice;
	public int CCrepairCost;
	public Mesh vehicleIconMesh;
	public GameObject particleBuyEffect;
	public float damageTimeMultiplier = 1f;
	public VehicleDurability vehicleDurability = new VehicleDurability ();
}
