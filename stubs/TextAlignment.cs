// Stand-in for the Unity engine's TextAlignment.
namespace UnityEngine
{
	public enum TextAlignment { Left, Center }
}
