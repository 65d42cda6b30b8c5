// The console host: loads the first scene, then plays frames of 1/30 s and a player's taps and keys read from standard input.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		Scenes.Register();
		Host.Reset(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_DATA") ?? "game-data");
		Host.OnLog = Console.WriteLine;
		Host.LoadScene("Title");

		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			if (words[0].Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			Play(words[0], arg);
		}
	}

	// One command: frames N, click/press/release PATH (a tap as the UI kit sends it), key NAME, show PATH.
	static void Play(string command, string arg)
	{
		switch (command)
		{
			case "frames":
				if (int.TryParse(arg, out int n)) Host.Frames(n); else Console.WriteLine("bad frame count: " + arg);
				break;
			case "click": Find(arg)?.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); break;
			case "press": Find(arg)?.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver); break;
			case "release": Find(arg)?.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver); break;
			case "key":
				// Down this frame, up the next.
				if (!Enum.TryParse(arg, out KeyCode key)) { Console.WriteLine("unknown key: " + arg); break; }
				Host.PressKey(key);
				Host.Step();
				Host.ReleaseKey(key);
				Host.Step();
				break;
			case "show": Show(arg); break;
			default: Console.WriteLine("unknown command: " + command); break;
		}
	}

	static GameObject Find(string path)
	{
		GameObject g = Host.FindPath(path);
		if (g == null) Console.WriteLine("no object " + path);
		return g;
	}

	static void Show(string path)
	{
		GameObject g = Find(path);
		if (g == null) return;
		string text = string.Join(" | ", g.GetComponents<UILabel>().Select(l => l.text).Concat(g.GetComponents<EasyFontTextMesh>().Select(t => t.Text)));
		Renderer[] shown = g.GetComponents<Renderer>();
		Console.WriteLine(path + ": activeSelf=" + g.activeSelf + " activeInHierarchy=" + g.activeInHierarchy
			+ (shown.Length > 0 ? " renderer=" + (shown[0].enabled ? "on" : "off") : "") + (text.Length > 0 ? " text=" + text : ""));
	}
}
