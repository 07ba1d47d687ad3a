// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI that draws nothing and
// records what a Repaint pass draws; a Button is true in the pass of a tap released inside it.
namespace UnityEngine
{
	public enum EventType
	{
		MouseUp = 1,
		Repaint = 7,
		repaint = 7,
		Layout = 8,
	}

	public class Event
	{
		public static Event current = new Event();

		public EventType type;
		public Vector2 mousePosition;
	}

	/// One thing a Repaint pass drew: a label's text or a texture's name, where, in which colour.
	public class Drawn
	{
		public string text;
		public string texture;
		public Rect rect;
		public Color color;

		public override string ToString()
		{
			string hva = text != null ? "label \"" + text + "\"" : "texture " + texture;
			return $"{hva} at {rect} alpha {color.a:0.##}";
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static Color contentColor = Color.white;
		public static Color backgroundColor = Color.white;
		/// False makes buttons ignore taps.
		public static bool enabled = true;

		static void Record(Rect rect, string text, Texture texture, Color farge)
		{
			if (Event.current.type == EventType.Repaint && (text != null || texture != null))
				Host.drawn.Add(new Drawn { text = text, texture = texture?.name, rect = rect, color = farge });
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record(position, text, null, new Color(color.r * contentColor.r, color.g * contentColor.g, color.b * contentColor.b, color.a * contentColor.a));
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return enabled && Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record(position, null, image, color);
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			Record(position, null, image, color);
		}
	}
}
