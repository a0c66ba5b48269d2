// Stand-in for the Unity engine's Mathf.
using System;

namespace UnityEngine
{
	public struct Mathf
	{
		public static float Abs(float value)
		{
			return Math.Abs(value);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int CeilToInt(float value)
		{
			return (int)Math.Ceiling(value);
		}

		public static int RoundToInt(float value)
		{
			return (int)Math.Round(value);
		}

		// A critically damped spring toward the target, stepped by Time.deltaTime; the spring
		// reaches the target in about smoothTime.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float omega = 2f / Math.Max(0.0001f, smoothTime);
			float offset = current - target;
			float change = (currentVelocity + omega * offset) * Time.deltaTime;
			float decay = (float)Math.Exp(-omega * Time.deltaTime);
			currentVelocity = (currentVelocity - omega * change) * decay;
			return target + (offset + change) * decay;
		}
	}
}
