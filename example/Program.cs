// The example host: does the engine's part for the game's scripts. It registers the four levels and their
// builders (Levels.cs), loads level 0, then runs frames of 1/60 s on typed commands, one a line:
//   wait S            run S seconds
//   key K S           hold key K (W, A, S, D, Space, Escape) for S seconds
//   click X Y         Mouse0 down at screen point X Y, from the bottom left, for one frame
//   touch X Y S       a touch held S seconds
//   send NAME MESSAGE what a UI button does: SendMessage to the active object named NAME
//   hit NAME OTHER    the two named active objects collide
//   show              the level, each active object with its position, and the texts on screen
// It prints every Debug.Log and print line, and ends at the end of input or on Application.Quit.
using System.Globalization;
using UnityEngine;

Levels.Register();
Application.LoadLevel(0);
Host.Frame();
for (string line; !Host.quit && (line = Console.ReadLine()) != null;)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
	switch (words.FirstOrDefault())
	{
		case "wait":
			Host.Run(Number(1));
			break;
		case "key":
			var key = Enum.Parse<KeyCode>(words[1], true);
			Host.keys.Add(key);
			Host.Run(Number(2));
			Host.keys.Remove(key);
			break;
		case "click":
			Host.Click(Number(1), Number(2));
			break;
		case "touch":
			var touch = new Touch { position = new Vector2(Number(1), Number(2)) };
			Host.touches.Add(touch);
			Host.Run(Number(3));
			Host.touches.Remove(touch);
			break;
		case "send":
			if (Host.Find(words[1]) is { } target) target.SendMessage(words[2]);
			else Console.WriteLine("no active object named " + words[1]);
			Host.Frame();
			break;
		case "hit":
			if (Host.Find(words[1]) is { } a && Host.Find(words[2]) is { } b) Host.Collide(a, b);
			else Console.WriteLine("no active objects named " + words[1] + " and " + words[2]);
			Host.Frame();
			break;
		case "show":
			Console.WriteLine("level " + Application.loadedLevelName);
			foreach (var g in Host.objects)
			{
				Console.WriteLine("  " + g.name + " " + g.transform.position);
				var label = g.GetComponent<UILabel>();
				foreach (var text in new[] { g.GetComponent<GUIText>()?.text, g.GetComponent<TextMesh>()?.text, label is { enabled: true } ? label.text : null })
					if (!string.IsNullOrEmpty(text)) Console.WriteLine("    text: " + text);
			}
			foreach (var text in Host.texts.Where(t => t != "")) Console.WriteLine("  gui: " + text);
			break;
		case null:
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
	}
}
