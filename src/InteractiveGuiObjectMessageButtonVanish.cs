using UnityEngine;

/// <summary>
/// Sends the message through the base click, then hides this button.
/// </summary>
public class InteractiveGuiObjectMessageButtonVanish : InteractiveGuiObjectMessage
{
	public override void OnMouseClick() {
		base.OnMouseClick();
		gameObject.SetActive(false);
	}
}
