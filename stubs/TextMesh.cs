// Stand-in for the Unity engine's TextMesh: it holds its text and style.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = new Color(1, 1, 1, 1);
		public int fontSize;
		public FontStyle fontStyle;
		public TextAlignment alignment;
		public TextAnchor anchor;
		public Font font = new Font();
	}
}
