using UnityEngine;

/// <summary>
/// A text in the player's language.
/// </summary>
public class SoLocalizationText : MonoBehaviour {

	public string Text = string.Empty;
}
