// Stand-in for the Unity engine's MeshFilter: it holds its mesh.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		public Mesh mesh;
	}
}
