// Stand-in for the Unity engine's Renderer: it draws nothing, and holds whether it is on.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}
}
