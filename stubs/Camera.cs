// Stand-in for the Unity engine's Camera: an orthographic camera over a fixed screen, for GUI rays.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 1280;
		public int pixelHeight = 720;

		public Ray ScreenPointToRay(Vector3 position)
		{
			float unitsPerPixel = orthographicSize * 2 / pixelHeight;
			Vector3 offset = new Vector3((position.x - pixelWidth / 2f) * unitsPerPixel, (position.y - pixelHeight / 2f) * unitsPerPixel, 0);
			return new Ray(transform.TransformPoint(offset), transform.forward);
		}

		// The inverse, which the host uses to touch an object.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			float pixelsPerUnit = pixelHeight / (orthographicSize * 2);
			return new Vector3(local.x * pixelsPerUnit + pixelWidth / 2f, local.y * pixelsPerUnit + pixelHeight / 2f, local.z);
		}
	}
}
