using UnityEngine;

/// <summary>
/// A dig site: a front loader that touches its trigger takes a load of its type and size.
/// </summary>
public class DigOnCollision : MonoBehaviour {

	public enum LoadTypes { Sand, Rock }

	public LoadTypes loadType;
	public float loadSize = 0.1f;

	void OnTriggerEnter (Collider other) {
		FrontEndVehicle loader = other.GetComponent<FrontEndVehicle> ();
		if (loader != null)
			loader.FillLoad (loadType, loadSize);
	}
}
