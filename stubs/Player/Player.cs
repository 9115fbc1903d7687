// Stand-in for the Unity player (not Unity): builds scene 0 from src/Assets/Inspector.txt on the stand-in engine,
// starts the scripts, runs the frames and passes the player's commands on, one a line:
//   tap OBJECT | hover OBJECT | call OBJECT METHOD [ARG] | type OBJECT TEXT | key Escape | wait SECONDS | show OBJECT | quit
// After each command it prints every Text that changed ("OBJECT: text") and what the game asked of the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
	readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();
	public readonly List<string> Output = new List<string>();

	public Player(string prefsFile)
	{
		Engine.AssetsFolder = FindAssets();
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BunnyKiller).TypeHandle);
		Engine.Host = Output.Add;
		PlayerPrefs.File = prefsFile;
		PlayerPrefs.Reload();
		Engine.QuitRequested = false;
		Engine.StartGame();
		Engine.Frame(Engine.FrameTime);
		Changes();
	}

	static string FindAssets()
	{
		foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				if (File.Exists(Path.Combine(dir.FullName, "src", "Assets", "Inspector.txt"))) return Path.Combine(dir.FullName, "src", "Assets");
		throw new FileNotFoundException("src/Assets/Inspector.txt not found above " + Directory.GetCurrentDirectory());
	}

	public bool Quit => Engine.QuitRequested;

	/// <summary>Runs one command, then a frame; returns the lines it printed.</summary>
	public List<string> Run(string line)
	{
		Output.Clear();
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "", target = words.Length > 1 ? words[1] : null, rest = null;
		// An object's name may hold spaces ("Carotte(Clone) 0"): the longest run of words that names an object.
		for (int n = words.Length - 1; n > 1; n--)
			if (Engine.Objects.Any(o => o.name == string.Join(" ", words, 1, n)))
			{
				target = string.Join(" ", words, 1, n);
				break;
			}
		int used = target == null ? 1 : 1 + target.Split(' ').Length;
		if (words.Length > used) rest = string.Join(" ", words, used, words.Length - used);
		float seconds = 0;
		if ((command == "tap" || command == "hover") && target != null)
		{
			// A tap or a finger passing reaches an object only through an enabled collider, or one with none.
			var colliders = GameObject.Find(target).GetComponents<Collider2D>();
			if (colliders.Length == 0 || colliders.Any(c => c.enabled)) Send(target, command == "tap" ? "OnMouseDown" : "OnMouseOver", null);
		}
		else if (command == "call" && rest != null)
		{
			var call = rest.Split(' ', 2);
			Send(target, call[0], call.Length > 1 ? call[1].Trim('"') : null);
		}
		else if (command == "type" && target != null) GameObject.Find(target).GetComponent<InputField>().text = rest ?? "";
		else if (command == "key" && target == "Escape") Input.Press(KeyCode.Escape);
		else if (command == "wait" && float.TryParse(target, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { }
		else if (command == "show" && target != null)
			foreach (var t in GameObject.Find(target).GetComponentsInChildren<Text>()) Output.Add(t.gameObject.name + ": " + Flat(t.text));
		else if (command == "quit") Application.Quit();
		else Output.Add("unknown command: " + line);
		if (!Quit)
		{
			Engine.Frame(Engine.FrameTime);
			for (float waited = Engine.FrameTime; waited < seconds - 1e-4f && !Quit; waited += Engine.FrameTime) Engine.Frame(Engine.FrameTime);
		}
		Changes();
		return Output.ToList();
	}

	void Send(string target, string method, string arg)
	{
		if (!Engine.SendMessage(GameObject.Find(target), method, arg)) Output.Add(target + " has no method " + method);
	}

	static string Flat(string text) => (text ?? "").Replace("\n", " / ");

	void Changes()
	{
		foreach (var t in Engine.Objects.SelectMany(o => o.GetComponents<Text>()))
			if (!shown.TryGetValue(t, out var before) || before != t.text)
			{
				if (before != null || t.text != "") Output.Add(t.gameObject.name + ": " + Flat(t.text));
				shown[t] = t.text;
			}
	}

	public static void Main(string[] args)
	{
		int i = Array.IndexOf(args, "--prefs");
		var prefs = i >= 0 && i + 1 < args.Length ? args[i + 1] : PlayerPrefs.File;
		var player = new Player(prefs);
		player.Output.ForEach(Console.WriteLine);
		string line;
		while (!player.Quit && (line = Console.ReadLine()) != null)
			if (line.Trim() != "") player.Run(line).ForEach(Console.WriteLine);
		if (!player.Quit) player.Run("quit").ForEach(Console.WriteLine);
	}
}
