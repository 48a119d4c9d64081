// Loads a scene through the start's own builders, with the given saved values, and drives it with
// the typed commands, as a player does. The engine is one static world, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	static Game() => Scenes.Register();

	// prefs: "NAME VALUE, ..." (whole numbers are saved as int, the rest as string); commands: "cmd, cmd".
	public static string Play(string scene, string prefs, string commands)
	{
		PlayerPrefs.DeleteAll();
		foreach (string p in prefs.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
		{
			string[] kv = p.Trim().Split(' ');
			if (int.TryParse(kv[1], out int i)) PlayerPrefs.SetInt(kv[0], i);
			else PlayerPrefs.SetString(kv[0], kv[1]);
		}
		Time.timeScale = 1;
		AudioListener.pause = false;
		Engine.quit = false;
		SceneManager.LoadScene(scene);
		return Capture(Engine.Frame) + Then(commands);
	}

	// Goes on in the scene that is loaded; returns what the commands printed.
	public static string Then(string commands) => Capture(() =>
	{
		foreach (string c in commands.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)) Engine.Command(c.Trim());
	});

	static string Capture(Action run)
	{
		TextWriter stdout = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { run(); }
		finally { Console.SetOut(stdout); }
		return output.ToString();
	}

	// A Level1 run from car 1 and FarmNumber 0, entered as the farm screen leaves it, after the countdown.
	public static string Level(string prefs, string commands) =>
		Play("Level1", "car 1, FarmNumber 0, SellObjNum 4, " + prefs, "wait 5, " + commands);

	public static GameObject Find(string name) => GameObject.Find(name);
	public static bool Shown(string name) => GameObject.Find(name) != null;
	public static int Pref(string key) => PlayerPrefs.GetInt(key);
}
