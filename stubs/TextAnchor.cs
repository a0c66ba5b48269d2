// Stand-in for the Unity engine's TextAnchor.
namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter }
}
