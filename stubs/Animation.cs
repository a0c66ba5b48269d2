// Stand-in for the Unity engine's Animation: nothing moves; playing marks it playing.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}
}
