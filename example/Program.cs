// The start: a console program doing the engine host's part. It registers the scenes, loads MainMenu and reads
// one command a line from standard input until quit or its end, echoing each as "> command".
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Every frame advances the game by this many seconds, so "wait" turns seconds into frames: 1
	/// second is 50 frames and 1.9 seconds is 95.
	/// </summary>
	const float FrameSeconds = 0.02f;

	/// <summary>
	/// Runs before Main or Run is first used, so the scenes are registered even when Run is called
	/// directly with another reader.
	/// </summary>
	static Program() { Scenes.Register(); }

	public static void Main() { Run(Console.In); }

	public static void Run(TextReader input)
	{
		Engine.Load("MainMenu");
		// Steps once before reading any input, so that MainMenu has started before the first
		// command acts on it.
		Frame();
		string line;
		// Ends when input runs out, when the game sets Engine.quit through Application.Quit, or on
		// a quit command; only the game's own quit prints "quit".
		while (!Engine.quit && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			// Splits off only the command word, so a name with spaces such as "Delivery 1" reaches
			// click and Find whole.
			string[] words = line.Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			if (words[0] == "quit") break;
			Do(words[0], arg);
		}
		if (Engine.quit) Console.WriteLine("quit");
	}

	static void Do(string command, string arg)
	{
		string[] args = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (command)
		{
			case "click":
				// Names repeat (restart and menu sit under both fail and pause), so this takes the
				// first object that is active, named exactly arg and holding an interactable
				// Button.
				var button = Engine.Objects.Where(go => go.activeInHierarchy && go.name == arg)
					.Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null && b.interactable);
				if (button == null) Console.WriteLine("no active button " + arg);
				else
				{
					button.onClick.Invoke();
					Frame();
				}
				break;
			case "key":
				if (!Enum.TryParse(arg, out KeyCode key)) Console.WriteLine("unknown key " + arg);
				else
				{
					Engine.Press(key);
					Frame();
				}
				break;
			case "fire":
				Engine.Click(Number(args[0]), Number(args[1]));
				Frame();
				break;
			case "mouse":
				var clicked = Find(arg, true);
				if (clicked == null) return;
				Engine.MouseDown(clicked);
				Frame();
				break;
			case "touch":
				var first = Find(args[0], true);
				// The second name is looked up only when the first was found, so a missing object
				// prints a single message.
				var second = first != null ? Find(args[1], true) : null;
				if (second == null) return;
				Engine.Contact(first, second);
				Frame();
				break;
			case "wait":
				// Rounds to whole frames and stops early once the game quits; 0.02 gives one
				// frame, and 0 or a negative time gives none.
				for (int frames = (int)Math.Round(Number(arg) / FrameSeconds); frames > 0 && !Engine.quit; frames--) Frame();
				break;
			case "show":
				if (arg.Length == 0) ShowScene();
				else ShowObject(Find(arg, false));
				break;
			default:
				Console.WriteLine("unknown command " + command);
				break;
		}
	}

	// One frame; a frame that loads a scene is followed by the new scene's first frame, so that it has started.
	static void Frame()
	{
		// A scene load shows up as Engine.Objects being a different list after the frame than
		// before it.
		var before = Engine.Objects;
		Engine.Frame(FrameSeconds);
		if (before == Engine.Objects) return;
		Console.WriteLine("scene " + Engine.sceneName);
		Engine.Frame(FrameSeconds);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// A name, or a path of names from an object down to its child; the first step prefers active objects.
	static GameObject Find(string path, bool activeOnly)
	{
		string[] names = path.Split('/');
		// Inactive objects count only when activeOnly is false, and even then an active object of
		// that name wins; later steps search direct children by name whatever their state, so
		// "car0/car0" is the child named car0 of the active car0.
		var go = Engine.Objects.Where(o => o.name == names[0] && (o.activeInHierarchy || !activeOnly))
			.OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
		foreach (string name in names.Skip(1))
			go = go?.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(c => c.name == name);
		// With activeOnly, a path whose last object is inactive is reported too, e.g. "no active
		// object car0/x".
		if (go == null || (activeOnly && !go.activeInHierarchy)) Console.WriteLine("no " + (activeOnly ? "active " : "") + "object " + path);
		return go;
	}

	static void ShowScene()
	{
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "scene {0}, time scale {1}, volume {2}, orientation {3}",
			Engine.sceneName, Time.timeScale, AudioListener.volume, Screen.orientation));
		foreach (var root in Engine.Objects.Where(go => go.transform.parent == null)) ShowTree(root, 1);
	}

	static void ShowTree(GameObject go, int depth)
	{
		// An object that is inactive itself is left out together with all its children.
		if (!go.activeSelf) return;
		string line = new string(' ', 2 * depth) + go.name;
		foreach (var c in go.GetComponents<Component>())
		{
			if (c is Text text) line += " \"" + text.text + "\"";
			if (c is Button button) line += button.interactable ? " [button]" : " [button, not interactable]";
			if (c is Image image) line += " [image " + Value(image.sprite) + ", fill " + Value(image.fillAmount) + "]";
		}
		Console.WriteLine(line);
		foreach (Transform child in go.transform) ShowTree(child.gameObject, depth + 1);
	}

	static void ShowObject(GameObject go)
	{
		if (go == null) return;
		Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", tag " + go.tag
			+ ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
		foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			var type = c.GetType();
			Console.WriteLine("  " + type.Name + (c is Behaviour b && !b.enabled ? " (disabled)" : ""));
			// Public instance fields include inherited ones, while properties are limited to those
			// the component's own type declares.
			foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				Console.WriteLine("    " + field.Name + " = " + Value(field.GetValue(c)));
			foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				Console.WriteLine("    " + property.Name + " = " + Value(property.GetValue(c)));
		}
	}

	static string Value(object value)
	{
		// Checked first, so a destroyed Unity object prints "null" through the engine's == rather
		// than its name.
		if (value is UnityEngine.Object o) return o == null ? "null" : o.name;
		// At most three decimals: 0.5 gives "0.5" and one third gives "0.333".
		if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
		// Strings are matched before IEnumerable, so they print quoted rather than as a list of
		// characters.
		if (value is string s) return "\"" + s + "\"";
		if (value is IEnumerable items) return "[" + string.Join(", ", items.Cast<object>().Select(Value)) + "]";
		return value == null ? "null" : value.ToString();
	}
}
