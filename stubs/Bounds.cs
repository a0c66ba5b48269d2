// Stand-in for the Unity engine's Bounds: an axis-aligned box in world space.
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public bool Intersects(Bounds other)
		{
			Vector3 gap = center - other.center;
			return System.Math.Abs(gap.x) * 2 <= size.x + other.size.x
				&& System.Math.Abs(gap.y) * 2 <= size.y + other.size.y
				&& System.Math.Abs(gap.z) * 2 <= size.z + other.size.z;
		}
	}
}
