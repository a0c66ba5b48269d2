using UnityEngine;

/// <summary>
/// A window of the GUI: opening shows its object, closing hides it, and activated tells which.
/// </summary>
public class GuiWindow : MonoBehaviour {

	public bool activated = true;

	public virtual void OnActivate () {
		activated = true;
		gameObject.SetActive (true);
	}

	public virtual void OnDeactivateFast () {
		activated = false;
		gameObject.SetActive (false);
	}
}
