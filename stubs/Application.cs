// Stand-in for the Unity engine's Application: the game's own platform, Android, unless the host sets
// another; Quit and OpenURL only say what they do, and Quit asks the host to stop.
namespace UnityEngine
{
	public class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool quitRequested;

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}
}
