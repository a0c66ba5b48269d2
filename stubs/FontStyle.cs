// Stand-in for the Unity engine's FontStyle.
namespace UnityEngine
{
	public enum FontStyle { Normal }
}
