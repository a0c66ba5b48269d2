using UnityEngine;

/// <summary>
/// Sends the message and then hides this button. The base click already sends it, so each click
/// delivers it twice.
/// </summary>
public class InteractiveGuiObjectMessageButtonVanish : InteractiveGuiObjectMessage
{
	public override void OnMouseClick() {
		base.OnMouseClick();
		
		if(parameter != string.Empty)
		{
			target.SendMessage(message, parameter);
			gameObject.SetActive(false);
		}
		else
		{
			target.SendMessage(message);
			gameObject.SetActive(false);
		}
	}
}
