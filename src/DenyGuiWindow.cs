/*
 * A GuiWindow whose OnDeny simply opens it.
 */
using UnityEngine;

public class DenyGuiWindow : GuiWindow {

	public void OnDeny () {
		OnActivate ();
	}
}
