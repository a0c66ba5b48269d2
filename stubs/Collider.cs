// Stand-in for the Unity engine's Collider.
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public abstract Bounds bounds { get; }

		internal abstract bool Raycast(Ray ray, out RaycastHit hit, float maxDistance);
	}
}
