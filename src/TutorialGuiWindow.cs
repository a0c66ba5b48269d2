using UnityEngine;

/// <summary>
/// A tutorial, named after its object, shown the first time only.
/// </summary>
public class TutorialGuiWindow : GuiWindow {

	public static void DisplayTutorial (string tutorialName) {
		foreach (TutorialGuiWindow tutorial in FindObjectsOfType<TutorialGuiWindow> ()) {
			if (tutorial.name == tutorialName && PlayerPrefs.GetInt ("Tutorial" + tutorialName, 0) == 0) {
				PlayerPrefs.SetInt ("Tutorial" + tutorialName, 1);
				tutorial.OnActivate ();
			}
		}
	}
}
