using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts at a scene (Title, or the one named on the command line), then reads commands from standard
/// input, one a line, and after each prints what the screen would show.
/// </summary>
public static class Program {
	const string Usage = "commands: frames N | click TEXT | press BUTTON | hold BUTTON | release BUTTON | axis NAME VALUE | key NAME | mouse X Y";
	static int _logShown;

	public static int Main(string[] args) {
		Scenes.Register();
		// The first argument names the starting scene; with none the program starts at Title.
		string scene = args.Length > 0 ? args[0] : "Title";
		if (!Engine.scenes.ContainsKey(scene)) {
			Console.WriteLine("no scene " + scene + "; scenes: " + string.Join(", ", Engine.scenes.Keys));
			return 1;
		}
		Engine.Start(scene);
		// One frame runs before the first print, so the opening screen shows the scene after its
		// first frame.
		Engine.Frame();
		Show();
		string line;
		// Ends at the end of input, or once the game has called Application.Quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string answer = Run(line.Trim());
			// A null answer means the command ran, so the screen is printed again. Any other
			// answer is a complaint, and the screen is not reprinted.
			if (answer == null) Show();
			else Console.WriteLine(answer);
		}
		return 0;
	}

	/// <summary>Carries out one command; a short answer where it can't. click, press and key run the next frame with it.</summary>
	static string Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The argument is the rest of the trimmed line with its inner spaces kept, so a button
		// label with spaces can be clicked. It is null for a bare command.
		string arg = words.Length > 1 ? line.Substring(words[0].Length).Trim() : null;
		int count;
		float x, y;
		// An empty line falls to the default and prints the usage.
		switch (words.Length == 0 ? "" : words[0]) {
		case "frames":
			if (!int.TryParse(arg, out count) || count < 0) return "frames takes a count of frames";
			Engine.Frames(count);
			return null;
		case "click":
			if (!Engine.buttons.Contains(arg)) return "no button \"" + arg + "\" is shown";
			Engine.Click(arg);
			Engine.Frame();
			return null;
		case "press":
		case "key":
			if (words.Length != 2) return words[0] + " takes one name";
			if (words[0] == "press") Engine.Press(arg);
			else Engine.Key(arg);
			Engine.Frame();
			return null;
		// hold, release, axis and mouse run no frame. Their input is seen by the next command that
		// runs one.
		case "hold":
		case "release":
			if (words.Length != 2) return words[0] + " takes one name";
			if (words[0] == "hold") Engine.Hold(arg);
			else Engine.Release(arg);
			return null;
		case "axis":
			// The invariant culture makes "0.5" parse the same under any system locale.
			if (words.Length != 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x)) return "axis takes a name and a value";
			Engine.Axis(words[1], x);
			return null;
		case "mouse":
			if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) return "mouse takes x and y";
			Engine.Mouse(x, y);
			return null;
		default:
			return "unknown command; " + Usage;
		}
	}

	/// <summary>Prints the scene, its buttons, labels, sprites, animators, the moving objects, the aim and lock marks, the bullets, the fade, the game's counters and the new log lines.</summary>
	static void Show() {
		Console.WriteLine("== " + Application.loadedLevelName);
		if (Engine.buttons.Count > 0) Console.WriteLine("buttons: " + string.Join(" ", Engine.buttons.Select(b => "[" + b + "]")));
		foreach (GameObject go in Engine.objects.ToArray()) {
			var label = go.GetComponent<UILabel>();
			if (label) Console.WriteLine("label " + go.name + ": " + label.text.Replace("\n", "\\n"));
			var sprite = go.GetComponent<UISprite>();
			if (sprite) Console.WriteLine("sprite " + go.name + ": " + sprite.spriteName);
			var anim = go.GetComponent<Animator>();
			if (anim && (anim.state != null || anim.integers.Count > 0))
				Console.WriteLine("animator " + go.name + ":" + (anim.state == null ? "" : " state " + anim.state) + string.Concat(anim.integers.Select(p => " " + p.Key + "=" + p.Value)));
			if (new[] { "Player", "Kakitubata", "MainCamera", "Enemy" }.Contains(go.tag))
				Console.WriteLine(go.tag + " " + go.name + " " + go.transform.position + " facing " + go.transform.TransformDirection(Vector3.forward));
			if (go.name == "Target" || go.name == "LockMark(Clone)") Console.WriteLine(go.name + " " + go.transform.position);
		}
		Console.WriteLine("bullets: " + Engine.objects.Count(o => o.tag == "Player_Bullet") + " Player_Bullet, " + Engine.objects.Count(o => o.tag == "Enemy_Bullet") + " Enemy_Bullet");
		if (CameraFade.current) Console.WriteLine("fade: " + CameraFade.current.color + " " + CameraFade.current.alpha.ToString("F2", CultureInfo.InvariantCulture));
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "type {0}  sinkou {1}  score {2}  time {3:F2}  hiscore {4}",
			Char_select._type, Player._sinkou, Player._score, TimeCount._time_Count, Hiscore._hiscore));
		// _logShown counts the log lines already printed, so each print shows only the lines added
		// since the last one.
		var fresh = Engine.log.Skip(_logShown).ToList();
		_logShown = Engine.log.Count;
		// Equal lines collapse into one with a count, in order of first appearance: a log of a, b,
		// a prints "a (x2)" then "b".
		foreach (var group in fresh.GroupBy(l => l))
			Console.WriteLine("log: " + group.Key + (group.Count() > 1 ? " (x" + group.Count() + ")" : ""));
		if (Engine.quit) Console.WriteLine("Application.Quit: the program ends");
	}
}
