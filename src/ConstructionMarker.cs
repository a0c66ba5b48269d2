using UnityEngine;

/// <summary>
/// Marks where a lifted object belongs; its visuals show while the object is carried.
/// </summary>
public class ConstructionMarker : MonoBehaviour {

	public float positionDelta = 1f;

	public void ShowVisuals () {
		SetVisuals (true);
	}

	public void HideVisuals () {
		SetVisuals (false);
	}

	void SetVisuals (bool visible) {
		foreach (Renderer visual in GetComponentsInChildren<Renderer> (true))
			visual.enabled = visible;
	}
}
