// The start: the host's part of the Unity player and no more. It builds scene 0, runs frames and
// reads commands from standard input, one a line; after each it prints the loaded level, the active
// colliders, the texts of the active TextMeshes and the texts the GUI text fields drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		Start("PlayerPrefs.txt");
		string line;
		while (!Player.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	/// <summary>Opens the preferences file, registers the scenes and loads scene 0.</summary>
	public static void Start(string preferences)
	{
		Player.Reset();
		PlayerPrefs.Open(preferences);
		Scenes.Register();
		Player.LoadScene(0);
		// Scene 0 loads the promotion scene, which loads scene 0 again.
		Player.Step(3);
		Report();
	}

	public static void Run(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Trim().Split(' ');
		string rest = line.Trim().Substring(words[0].Length).Trim();
		KeyCode key;
		switch (words[0])
		{
			case "tap": Tap(rest); break;
			case "key":
				if (Enum.TryParse(rest, out key)) Player.PressKey(key);
				else Console.WriteLine("No key is named " + rest);
				break;
			case "wait": Player.Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "type": Player.Type(rest); break;
			case "send": Send(words); break;
			case "pause":
			case "resume": Player.ApplicationPause(words[0] == "pause"); break;
			default: Console.WriteLine("Commands: tap NAME, key NAME, wait SECONDS, type TEXT, send OBJECT METHOD [ARG], pause, resume, quit"); break;
		}
		Player.Step(2);
		Report();
	}

	static List<GameObject> Active() { return Player.Objects.Where(o => o.activeInHierarchy).ToList(); }

	/// <summary>Presses over the named active collider, at its point on the screen of the camera that has it in view.</summary>
	static void Tap(string name)
	{
		BoxCollider box = Active().Where(o => o.name == name).Select(o => o.GetComponent<BoxCollider>()).FirstOrDefault(b => b && b.enabled);
		if (!box)
		{
			Console.WriteLine("No active collider is named " + name);
			return;
		}
		foreach (Camera camera in Player.Cameras().OrderByDescending(c => c.depth))
		{
			Vector3 point = camera.WorldToScreenPoint(box.transform.position);
			if (point.z > 0 && point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height)
			{
				Player.Click(point);
				return;
			}
		}
		Console.WriteLine(name + " is in no camera's view");
	}

	/// <summary>A message by name to the object of that name, active or not, as a native plugin sends one; "\n" in its argument becomes a newline.</summary>
	static void Send(string[] words)
	{
		GameObject target = words.Length > 2 ? Player.Objects.FirstOrDefault(o => o.name == words[1]) : null;
		if (target) target.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)).Replace("\\n", "\n") : null);
		else Console.WriteLine("No object is named " + (words.Length > 1 ? words[1] : ""));
	}

	static void Report()
	{
		List<GameObject> active = Active();
		Console.WriteLine("level: " + Application.loadedLevel + " " + Application.loadedLevelName);
		Console.WriteLine("colliders: " + string.Join(", ", active.Where(o => o.GetComponent<BoxCollider>()).Select(o => o.name)));
		Console.WriteLine("texts: " + string.Join(" | ", active.Select(o => o.GetComponent<TextMesh>()).Where(t => t).Select(t => t.text.Replace("\n", " "))));
		Console.WriteLine("fields: " + string.Join(" | ", Player.Fields));
	}
}
