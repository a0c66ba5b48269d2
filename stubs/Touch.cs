// Stand-in for the Unity engine's Touch (its position holds screen pixels in x and y).
namespace UnityEngine
{
	public struct Touch
	{
		public Vector3 position;
		public TouchPhase phase;
		public int fingerId;
	}
}
