// Turns the player's typed commands into touches, frame by frame, and prints what a player sees.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a touch on this object calls: the host's part of the scene's buttons and touch triggers.
/// </summary>
public class Touchable : MonoBehaviour
{
	public Action action;
}

public static class Commands
{
	public const float FrameTime = 0.05f;
	static Vector2 pointer;

	/// <summary>
	/// Runs one command and at least one frame; an unknown command or name is reported and skipped.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		Vector2 target;
		float seconds;
		switch (words[0])
		{
			case "press":
			case "tap":
				if (!Target(words, out target, out seconds)) return;
				Press(target);
				if (words[0] == "tap")
				{
					Engine.Frame(FrameTime);
					Engine.SetButton(false);
				}
				break;
			case "drag":
				if (!Target(words, out target, out seconds)) return;
				Vector2 from = pointer;
				int steps = Math.Max(1, (int)Math.Round(seconds / FrameTime));
				for (int i = 1; i < steps; i++)
				{
					Point(Vector2.Lerp(from, target, (float)i / steps));
					Engine.Frame(FrameTime);
				}
				Point(target);
				break;
			case "release":
				Engine.SetButton(false);
				break;
			case "wait":
				if (words.Length != 2 || !float.TryParse(words[1], out seconds)) goto default;
				for (int i = 1; i < Math.Ceiling(seconds / FrameTime - 0.001); i++) Engine.Frame(FrameTime);
				break;
			case "key":
				if (words.Length != 2 || !Enum.TryParse(words[1], out KeyCode key)) goto default;
				Engine.PressKey(key);
				break;
			case "network":
				if (words.Length != 2 || (words[1] != "on" && words[1] != "off")) goto default;
				Engine.SetNetwork(words[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
				break;
			case "look":
				foreach (Transform root in Engine.Roots) Look(root, "");
				break;
			default:
				Console.WriteLine("Unknown command: " + line);
				return;
		}
		Engine.Frame(FrameTime);
	}

	// NAME, or X Y in world units, then an optional SECONDS.
	static bool Target(string[] words, out Vector2 target, out float seconds)
	{
		target = pointer;
		seconds = 0;
		int next = 2;
		if (words.Length > 2 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
		{
			target = new Vector2(x, y);
			next = 3;
		}
		else
		{
			GameObject found = Engine.Active().FirstOrDefault(go => words.Length > 1 && go.name == words[1]);
			if (found == null)
			{
				Console.WriteLine("No active object named " + string.Join(" ", words.Skip(1)));
				return false;
			}
			target = found.transform.position;
		}
		if (words.Length <= next || float.TryParse(words[next], out seconds)) return true;
		Console.WriteLine("Unknown command: " + string.Join(" ", words));
		return false;
	}

	static void Point(Vector2 at)
	{
		pointer = at;
		Engine.SetPointer(at);
	}

	// The touched object is the nearest one under the pointer; at a tie, the one drawn on top.
	static void Press(Vector2 at)
	{
		Point(at);
		Engine.SetButton(true);
		Touchable touched = null;
		float nearest = float.MaxValue;
		foreach (GameObject go in Engine.Active())
		{
			Touchable t = go.GetComponent<Touchable>();
			Rect r = go.GetComponent<RectTransform>().rect;
			Vector2 p = go.transform.position;
			float d = Vector2.Distance(at, p);
			if (t != null && Math.Abs(at.x - p.x) * Engine.PixelsPerUnit <= r.width / 2 && Math.Abs(at.y - p.y) * Engine.PixelsPerUnit <= r.height / 2 && d <= nearest)
			{
				touched = t;
				nearest = d;
			}
		}
		touched?.action();
	}

	// The active objects as a tree, each with its place, size, sprite, colour, text or value.
	static void Look(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		Vector3 p = t.position;
		Rect r = t.GetComponent<RectTransform>().rect;
		string line = $"{indent}{t.name} ({p.x:0.##}, {p.y:0.##})";
		if (r.width > 0 || r.height > 0) line += $" {r.width:0}x{r.height:0}";
		Image image = t.GetComponent<Image>();
		if (image != null) line += " " + (image.sprite == null ? "no sprite" : image.sprite.name);
		if (image != null && image.color.ToString() != Color.white.ToString()) line += " " + image.color;
		Text text = t.GetComponent<Text>();
		if (text != null) line += " \"" + text.text + "\"";
		Slider slider = t.GetComponent<Slider>();
		if (slider != null) line += $" value {slider.value:0.00}";
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Look(t.GetChild(i), indent + "  ");
	}
}
