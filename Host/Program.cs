/*
 * Drives the game's scenes from console lines: Main registers the scene builders, loads the scene
 * named by the first argument or Menu, feeds each line to Command until input ends and then saves
 * PlayerPrefs. Command maps a line onto a click, a message, a collision, a key press, a number of
 * frames or a printout. Show writes the object tree, the saved values and the public statics.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part on a console. It loads a scene and follows typed commands,
/// one a line, until the input ends.
/// </summary>
public static class Program {

	public static void Main(string[] args)
	{
		Scenes.Register ();
		Application.LoadLevel (args.Length > 0 ? args[0] : "Menu");
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			// A message sent by reflection arrives wrapped in another exception, so the inner one
			// carries the script's own text.
			try {
				Command (line);
			} catch (Exception e) {
				// The engine logs a script's exception and goes on.
				Console.WriteLine ((e.InnerException ?? e).Message);
			}
		}
		PlayerPrefs.Save ();
	}

	public static void Command(string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join (" ", words.Skip (1));
		// For "send" the object is the second word only, so "send AssaultSelection SelectSniper 7"
		// finds AssaultSelection. Other commands use all words after the first, so "click M4 Buy"
		// finds "M4 Buy". Find sees only active objects.
		GameObject target = words.Length > 1 ? GameObject.Find (words[0] == "send" ? words[1] : rest) : null;
		KeyCode key;
		int number;
		if (words.Length == 0)
			return;
		if (words[0] == "click" && target != null && target.GetComponent<Button> () != null)
			target.GetComponent<Button> ().onClick ();
		else if (words[0] == "send" && target != null && words.Length > 2)
			target.SendMessage (words[2], words.Length < 4 ? null : int.TryParse (words[3], out number) ? number : (object)words[3]);
		else if (words[0] == "hit" && target != null)
			target.SendMessage ("OnCollisionEnter", new Collision ());
		else if (words[0] == "key" && Enum.TryParse (rest, true, out key))
			Input.Press (key);
		else if (words[0] == "wait" && words.Length == 2)
			Application.Run (float.Parse (rest, CultureInfo.InvariantCulture));
		else if (line.Trim () == "show")
			Show ();
		else
			Console.WriteLine ("Cannot follow: " + line.Trim () + " (an unknown command, or no such active object, button or key)");
	}

	static void Show()
	{
		Console.WriteLine ("Scene " + Application.loadedLevelName);
		foreach (GameObject root in Application.roots.ToList ())
			Show (root, "");
		Console.WriteLine ("PlayerPrefs:" + string.Concat (PlayerPrefs.All.OrderBy (p => p.Key, StringComparer.Ordinal).Select (p => " " + p.Key + "=" + p.Value)));
		foreach (FieldInfo field in typeof(Constants).GetFields (BindingFlags.Public | BindingFlags.Static).Concat (typeof(MenuScript).GetFields (BindingFlags.Public | BindingFlags.Static)))
			Console.WriteLine (field.Name + " = " + field.GetValue (null));
	}

	static void Show(GameObject obj, string indent)
	{
		string line = indent + obj.name + (obj.activeSelf ? "" : " (inactive)");
		Text text = obj.GetComponent<Text> ();
		AnimationState clip = obj.GetComponent<Animation> ()?.lastPlayed;
		Light light = obj.GetComponent<Light> ();
		if (text != null)
			line += " \"" + text.text + "\"";
		if (clip != null)
			line += " " + clip.name + " speed=" + clip.speed.ToString (CultureInfo.InvariantCulture);
		if (light != null)
			line += " intensity=" + light.intensity.ToString ("0.00", CultureInfo.InvariantCulture);
		Console.WriteLine (line);
		for (int i = 0; i < obj.transform.childCount; i++)
			Show (obj.transform.GetChild (i).gameObject, indent + "  ");
	}
}
