using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the splash, then runs one command a line from standard input
/// until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.PrefsFile = "PlayerPrefs.txt";
		Scenes.Register();
		Host.Load("Splash");
		string line;
		while (!Host.Quitting && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// press X Y, release, key NAME, wait N, click NAME and show; each but show and wait runs one frame.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.Length == 0 ? "" : words[0])
			{
				case "press":
					Host.Mouse(Number(words[1]), Number(words[2]), true);
					Host.Step();
					return;
				case "release":
					Host.Mouse(Input.mousePosition.x, Input.mousePosition.y, false);
					Host.Step();
					return;
				case "key":
					Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					Host.Step();
					return;
				case "wait":
					for (int i = int.Parse(words[1], CultureInfo.InvariantCulture); i > 0; i--) Host.Step();
					return;
				case "click":
					Click(words[1]);
					Host.Step();
					return;
				case "show":
					Show();
					return;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {}
		Console.WriteLine("Unknown command: " + line + " (press X Y, release, key Escape, wait N, click NAME, show)");
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The popup's and HUD's buttons call what the scene wires to them; a toggle flips.
	/// </summary>
	static void Click(string name)
	{
		GameObject button = Host.Objects.Find(o => o.name == name && o.activeInHierarchy);
		Toggle toggle = button == null ? null : button.GetComponent<Toggle>();
		if (toggle != null) toggle.isOn = !toggle.isOn;
		else if (button != null && name == "Restart") BunnyJump.Instance.Reset();
		else if (button != null && name == "Exit") BunnyJump.Instance.ExitGame();
		else if (button != null && name == "Menu") BunnyJump.Instance.PopupESConoff();
		else Console.WriteLine("Nothing to click: " + name);
	}

	/// <summary>
	/// The scene's name, then each active object that is tagged or shows something.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("Scene: " + Host.Scene);
		foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
		{
			Text text = o.GetComponent<Text>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			Image image = o.GetComponent<Image>();
			Toggle toggle = o.GetComponent<Toggle>();
			string shown = null;
			if (text != null) shown = "\"" + text.text + "\"";
			else if (sprite != null && sprite.sprite != null) shown = sprite.sprite.name + (sprite.color.a < 1f ? " alpha " + sprite.color.a.ToString("f2", CultureInfo.InvariantCulture) : "");
			else if (image != null && image.sprite != null) shown = image.sprite.name;
			else if (toggle != null) shown = toggle.isOn ? "on" : "off";
			if (shown == null && o.tag == "Untagged") continue;
			Vector3 p = o.transform.position;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:f1}, {2:f1}) {3}", o.name, p.x, p.y, shown).TrimEnd());
		}
	}
}
