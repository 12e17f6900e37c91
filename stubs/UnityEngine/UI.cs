// A stand-in for the Unity engine's uGUI, not uGUI: the members the game's scripts set and read.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Toggle : Component
	{
		public bool isOn;
	}
}
