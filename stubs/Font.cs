// Stand-in for the Unity engine's Font: a name only.
namespace UnityEngine
{
	public class Font : Object
	{
		public string[] fontNames = { "Arial" };
	}
}
