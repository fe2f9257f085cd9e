// The host: what the Unity player does for the game and nothing else. It builds the scenes in code,
// loads the map and runs frames, taking one typed command a line from standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
		PlayerPrefs.Save();
	}

	/// <summary>A new run: the map loaded and its first frames run.</summary>
	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("map");
		Engine.Run(0.1f);
	}

	/// <summary>"wait seconds", "texts [start of a name]", or "object method [arg]": a tap, then one frame.</summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		float seconds;
		if (words[0] == "wait" && words.Length > 1 && Number(words[1], out seconds)) {
			Engine.Run(seconds);
			return;
		}
		if (words[0] == "texts") {
			foreach (Text t in Engine.Texts())
				if (t.text != "" && (words.Length == 1 || t.name.StartsWith(words[1])))
					Console.WriteLine(t.name + ": " + t.text.Replace("\n", " "));
			return;
		}
		GameObject go = GameObject.Find(words[0]);
		if (go == null || words.Length < 2) Console.WriteLine("no active object " + words[0]);
		else if (!Engine.Tappable(go)) Console.WriteLine(words[0] + " does not answer");
		else go.SendMessageUpwards(words[1], words.Length > 2 ? Arg(words[2]) : null);
		Engine.Frame();
	}

	static object Arg(string word)
	{
		int i;
		float f, x, y;
		string[] xy = word.Split(',');
		if (int.TryParse(word, out i)) return i;
		if (Number(word, out f)) return f;
		if (xy.Length == 2 && Number(xy[0], out x) && Number(xy[1], out y)) return new Vector2(x, y);
		return word;
	}

	static bool Number(string word, out float f)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
	}
}
