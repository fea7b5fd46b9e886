// Stand-in for Unity's UI package (UnityEngine.UI): the components whose values the game's scripts
// read and write. Nothing is drawn; a button's click is its script method called.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
