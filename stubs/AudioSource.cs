// Stand-in for the Unity engine's AudioSource: no sound here; playing marks it playing.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}
}
