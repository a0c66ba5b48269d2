// Stand-in for the Unity engine's SpriteRenderer: it holds its sprite.
namespace UnityEngine
{
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
}
