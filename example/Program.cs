// The host's part: starts the game at MainMenu and plays it from typed commands, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load("MainMenu");
		Engine.Frame();
		Print();
		string line;
		// Reading stops once the game has quit or standard input ends, since ReadLine then returns
		// null.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// Splits at the first space only, so a multi-word label such as NEXT WAVE! stays one
			// argument.
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1] : "";
			if (words[0] == "wait" && float.TryParse(arg, out float seconds))
				Engine.Run(seconds);
			else if (words[0] == "key" && Enum.TryParse(arg, out KeyCode key))
				Engine.Press(key);
			else if (!(words[0] == "click" && Engine.Click(arg)) && !(words[0] == "button" && Engine.Button(arg)))
			{
				// Reached for an unknown verb, an unparsable number or key name, or a name or
				// label with nothing to act on; continue skips the printing, so the screen is
				// shown again only after a command ran.
				Console.WriteLine("cannot do: " + line + " (click NAME, button TEXT, key NAME, wait SECONDS)");
				continue;
			}
			Print();
		}
		if (Engine.quit)
			Console.WriteLine("quit");
	}

	static void Print()
	{
		List<GameObject> shown = Engine.objects.Where(o => o.renderer != null && o.renderer.enabled).ToList();
		Console.WriteLine("== " + Engine.scene + " (time x" + Time.timeScale + ")");
		Line("texts", shown.Select(o => o.GetComponent<TextMesh>()).Where(t => t != null).Select(t => t.text));
		Line("objects", shown.Where(o => o.GetComponent<TextMesh>() == null)
			.Select(o => o.name + " (" + Math.Round(o.transform.position.x) + "," + Math.Round(o.transform.position.z) + ")"));
		Line("gui", GUI.drawn);
		Line("sounds", Engine.sounds);
		Line("log", Engine.log);
		// Cleared after printing, so each screen lists only the sounds and log lines since the one
		// before.
		Engine.sounds.Clear();
		Engine.log.Clear();
	}

	static void Line(string label, IEnumerable<string> items)
	{
		if (items.Any())
			Console.WriteLine(label + ": " + string.Join(" | ", items));
	}
}
