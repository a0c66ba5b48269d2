using UnityEngine;

/// <summary>
/// Asks to confirm; its yes button sends the message to the object that asked, then it closes.
/// </summary>
public class ConfirmGuiWindow : GuiWindow {

	public TextMesh confirmText;

	GameObject target;
	string message;

	public void ShowConfirm (GameObject target, string text, string message) {
		confirmText.text = text;
		OnActivate ();
		this.target = target;
		this.message = message;
	}

	public void OnYesButtonClick () {
		GameObject receiver = target;
		OnDeactivateFast ();
		if (receiver != null)
			receiver.SendMessage (message);
	}

	// Closing, by yes or by no, forgets who asked.
	public override void OnDeactivateFast () {
		target = null;
		base.OnDeactivateFast ();
	}
}
