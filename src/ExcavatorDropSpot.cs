using UnityEngine;

/// <summary>
/// Where loads are dropped; it is filled once it holds its required load.
/// </summary>
public class ExcavatorDropSpot : MonoBehaviour {

	public float requiredLoad = 0.2f;
	public float load;
	public bool isFilled;

	public void OnDrop (float amount) {
		load += amount;
		isFilled = load >= requiredLoad;
		ObjectivesController.instance.UpdateObjectivesProgress ();
	}
}
