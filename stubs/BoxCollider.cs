// Stand-in for the Unity engine's BoxCollider: a box in its object's local space.
using System;

namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public override Bounds bounds
		{
			get
			{
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
				Vector3 max = -min;
				for (int corner = 0; corner < 8; corner++)
				{
					Vector3 point = transform.TransformPoint(center + Vector3.Scale(size, new Vector3((corner & 1) - 0.5f, (corner >> 1 & 1) - 0.5f, (corner >> 2) - 0.5f)));
					min = new Vector3(Math.Min(min.x, point.x), Math.Min(min.y, point.y), Math.Min(min.z, point.z));
					max = new Vector3(Math.Max(max.x, point.x), Math.Max(max.y, point.y), Math.Max(max.z, point.z));
				}
				return new Bounds((min + max) / 2, max - min);
			}
		}

		// The ray is taken into the box's space; as in Unity, a ray that starts inside misses.
		internal override bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 origin = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 step = transform.InverseTransformPoint(ray.origin + ray.direction) - center - origin;
			float[] from = { origin.x, origin.y, origin.z };
			float[] along = { step.x, step.y, step.z };
			float[] half = { size.x / 2, size.y / 2, size.z / 2 };
			float near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs(along[axis]) < 1e-9f)
				{
					if (Math.Abs(from[axis]) > half[axis])
						return false;
					continue;
				}
				float first = (-half[axis] - from[axis]) / along[axis];
				float second = (half[axis] - from[axis]) / along[axis];
				near = Math.Max(near, Math.Min(first, second));
				far = Math.Min(far, Math.Max(first, second));
			}
			if (near > far || near < 0 || near > maxDistance)
				return false;
			// Only distance, point and collider are set; Unity's hit also gives the surface
			// normal.
			hit.distance = near;
			hit.point = ray.origin + ray.direction * near;
			hit.collider = this;
			return true;
		}
	}
}
