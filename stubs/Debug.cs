// Stand-in for the Unity engine's Debug: a line on standard output.
namespace UnityEngine
{
	public class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}
}
