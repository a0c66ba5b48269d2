// Stand-in for the Unity engine's Time; the frame loop (Engine.Frame) advances it.
namespace UnityEngine
{
	public class Time
	{
		public static float time;
		public static float deltaTime;
	}
}
