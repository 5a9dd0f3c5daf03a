// The player: does the host's part for the scripts of src/. It builds each scene (Scenes.cs), runs frames,
// and turns the commands read from standard input, one a line, into mouse, key and button input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		// Invariant culture makes float.Parse read, and the printed numbers use, a dot for
		// decimals whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Start(Scenes.All, args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// A missing word throws IndexOutOfRangeException and a bad number throws
			// FormatException; either is reported, and the next line is read.
			try
			{
				Run(words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("cannot read: " + line);
			}
		}
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "down":
			case "move":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
				// down sets the button held and move keeps it as it was, so the frame can tell a
				// press, a drag and a plain move apart.
				Input.held |= words[0] == "down";
				Engine.Frame();
				break;
			case "up":
				Input.held = false;
				Engine.Frame();
				break;
			case "click":
				var button = GameObject.Find(words[1])?.GetComponent<tk2dButton>();
				if (button == null) Console.WriteLine("no active button " + words[1]);
				else
				{
					button.Tap();
					Engine.Frame();
				}
				break;
			case "send":
				var target = GameObject.Find(words[1]);
				if (target == null) Console.WriteLine("no active object " + words[1]);
				else
				{
					// With a third word the value is an int, so only a method taking one int
					// matches; without it, only a parameterless one matches.
					target.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
					Engine.Frame();
				}
				break;
			case "key" when words[1] == "Escape":
				Input.key = KeyCode.Escape;
				// Escape stays down for the given seconds, one frame by default; GetKeyDown is
				// true only on the first of those frames.
				for (int i = words.Length > 2 ? Frames(words[2]) : 1; i > 0; i--) Engine.Frame();
				Input.key = null;
				break;
			case "wait":
				for (int i = Frames(words[1]); i > 0; i--) Engine.Frame();
				break;
			case "show":
				// Searches inactive objects too, unlike Find; destroyed objects have already left
				// the list.
				var o = Engine.objects.FirstOrDefault(g => g.name == words[1]);
				Console.WriteLine(o == null ? "no object " + words[1] : Show(o));
				break;
			default:
				Console.WriteLine("unknown command: " + string.Join(" ", words));
				break;
		}
	}

	/// <summary>
	/// Converts seconds to whole frames: 1.5 / 0.02 gives 75, and 0.1 gives 5.
	/// </summary>
	static int Frames(string seconds) => (int)Math.Round(float.Parse(seconds) / Engine.frameTime);

	static string Show(GameObject o)
	{
		var t = o.transform;
		var sprite = o.GetComponent<tk2dSprite>();
		var order = sprite?.SortingOrder ?? o.GetComponent<Renderer>()?.sortingOrder;
		var image = o.GetComponent<Image>();
		return $"{o.name}: {(o.activeInHierarchy ? "active" : "inactive")}, position {t.position}, scale {t.localScale}, rotation {t.rotationZ:0.00}"
			+ (sprite == null ? "" : $", sprite {sprite.spriteName}, alpha {sprite.color.a:0.000}")
			+ (order == null ? "" : $", order {order}")
			+ (image == null ? "" : $", fill {image.fillAmount:0.0000}")
			+ $", children {t.childCount}";
	}
}
