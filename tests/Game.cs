using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new game in the Player, on a saved game of its own.</summary>
public class Game : IDisposable
{
	/// <summary>
	/// Each game gets its own temporary saved game, deleted on Dispose.
	/// </summary>
	public readonly string Prefs = Path.GetTempFileName();
	public Player Player;

	public Game(string savedGame = "", int seed = 1)
	{
		File.WriteAllText(Prefs, savedGame);
		// A fixed seed repeats the random speeds, sounds and bush timings from run to run.
		UnityEngine.Random.InitState(seed);
		Player = new Player(Prefs);
	}

	public BunnyKiller Main => GameObject.Find("BunnyKiller").GetComponent<BunnyKiller>();
	public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	public System.Collections.Generic.List<string> Run(params string[] commands)
	{
		var all = new System.Collections.Generic.List<string>();
		foreach (var c in commands) all.AddRange(Player.Run(c));
		return all;
	}

	/// <summary>Quits (saving) and starts the game again on the same saved game.</summary>
	public void Restart()
	{
		// Quitting writes the save before the new Player reads the same file.
		Player.Run("quit");
		Player = new Player(Prefs);
	}

	public void Dispose() => File.Delete(Prefs);
}
