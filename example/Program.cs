// The start: registers level 0 (the menu) and level 1 (the battle), loads level 0, runs one frame,
// then plays commands read one a line from standard input. Positions are screen pixels from the
// top-left corner, as the screen command prints them.
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.levels.Add(Levels.Menu);
		Engine.levels.Add(Levels.Battle);
		Engine.Load(0);
		Engine.Frame(new Touch[0], false);
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null)
		{
			var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			var n = words.Skip(1).Select(w => float.TryParse(w, out var f) ? f : 0).ToArray();
			switch (words[0])
			{
				case "tap":
					Engine.Frame(new[] { Finger(n[0], n[1], 0, 0, TouchPhase.Began) }, false);
					break;
				case "hold":
					for (int i = 0; i < Frames(n[2]) && !Engine.quit; i++)
						Engine.Frame(new[] { Finger(n[0], n[1], 0, 0, i == 0 ? TouchPhase.Began : TouchPhase.Stationary) }, false);
					break;
				case "drag":
					var fingers = new[] { Finger(n[0], n[1], n[2], n[3], TouchPhase.Moved) };
					if (n.Length >= 8)
						fingers = fingers.Append(Finger(n[4], n[5], n[6], n[7], TouchPhase.Moved)).ToArray();
					Engine.Frame(fingers, false);
					break;
				case "key":
					Engine.Frame(new Touch[0], words.Length > 1 && words[1] == "escape");
					break;
				case "wait":
					for (int i = 0; i < Frames(n[0]) && !Engine.quit; i++)
						Engine.Frame(new Touch[0], false);
					break;
				case "screen":
					foreach (var item in Engine.screen)
						System.Console.WriteLine(item);
					break;
				case "find":
					var name = line.Substring(line.IndexOf(' ') + 1).Trim();
					foreach (var o in Engine.Objects.Where(o => o.name == name))
					{
						Vector3 p = o.transform.position, e = o.transform.eulerAngles;
						System.Console.WriteLine($"{name} {(o.activeSelf ? "active" : "inactive")} {p.x:0.##} {p.y:0.##} {p.z:0.##} euler {e.x:0.##} {e.y:0.##} {e.z:0.##}");
					}
					break;
				default:
					System.Console.WriteLine("unknown command " + words[0]);
					break;
			}
		}
	}

	static int Frames(float seconds)
	{
		return (int)System.Math.Round(seconds * 30);
	}

	// Touches count from the bottom-left corner, and their y grows upwards.
	static Touch Finger(float x, float y, float dx, float dy, TouchPhase phase)
	{
		return new Touch { position = new Vector2(x, Screen.height - y), deltaPosition = new Vector2(dx, -dy), phase = phase };
	}
}
