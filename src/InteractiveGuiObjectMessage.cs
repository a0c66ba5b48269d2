/*
 * On click, logs the settings and sends the message to the target, adding the string parameter
 * only when it is non-empty; OnOpenShopButton is logged but not sent.
 */
using UnityEngine;

public class InteractiveGuiObjectMessage : InteractiveGuiObject
{
    public string message;
    public GameObject target;
    public string parameter = string.Empty;

	public override void OnMouseClick() {
		base.OnMouseClick();

		Debug.Log("message   " + message + "   target " + target.name + "   parameter " + parameter);

		if(message == "OnOpenShopButton") return;
		
		if(parameter != string.Empty)
		{
			target.SendMessage(message, parameter);
		}
		else
		{
			target.SendMessage(message);
		}
	}
}
