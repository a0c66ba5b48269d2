// Stand-in for the Unity engine's Mesh: a blank asset with a name.
namespace UnityEngine
{
	public class Mesh : Object
	{
	}
}
