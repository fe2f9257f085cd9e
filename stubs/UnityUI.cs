// Stand-in for Unity's UI (UnityEngine.UI): the parts of text, image, button and slider that the game's
// scripts set and read. Nothing is drawn; the host prints the texts and honours disabled buttons.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		string _text = "";
		/// <summary>null is kept as "".</summary>
		public string text { get { return _text; } set { _text = value ?? ""; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class Slider : Selectable
	{
		public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
		public float value;
		public Direction direction;
	}
}
