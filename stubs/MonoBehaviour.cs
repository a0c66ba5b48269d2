// Stand-in for the Unity engine's MonoBehaviour: the frame loop (Engine) calls its messages by name.
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
	}
}
