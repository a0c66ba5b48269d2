using UnityEngine;

/// <summary>
/// Plays sounds: a 2D clip from anywhere, or this object's own source once.
/// </summary>
public class AudioSourceController : MonoBehaviour {

	public static void PlaySound2D (AudioClip clip) {
		AudioSource source = new GameObject ("Sound2D " + clip.name).AddComponent<AudioSource> ();
		source.clip = clip;
		source.Play ();
	}

	public void PlayOneTime () {
		GetComponent<AudioSource> ().Play ();
	}
}
