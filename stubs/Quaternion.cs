// Stand-in for the Unity engine's Quaternion; Euler angles turn about Z, then X, then Y, in degrees.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		const float Radians = (float)(Math.PI / 180);
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 unit = axis.normalized * (float)Math.Sin(angle * Radians / 2);
			return new Quaternion(unit.x, unit.y, unit.z, (float)Math.Cos(angle * Radians / 2));
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
		}

		// Faces the direction with no roll, the world's up kept up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 direction = forward.normalized;
			return Euler(-(float)Math.Asin(direction.y) / Radians, (float)Math.Atan2(direction.x, direction.z) / Radians, 0);
		}

		public static Quaternion Inverse(Quaternion rotation)
		{
			return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float pitch = (float)Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
				float yaw = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float roll = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
		}

		static float Degrees(float radians)
		{
			float degrees = radians / Radians % 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Vector3 axis = new Vector3(rotation.x, rotation.y, rotation.z);
			Vector3 twice = 2 * Vector3.Cross(axis, point);
			return point + rotation.w * twice + Vector3.Cross(axis, twice);
		}
	}
}
