// The start: reads playerprefs.txt, loads the splash scene, runs the typed commands from standard
// input and writes playerprefs.txt back when the run ends.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		PlayerPrefs.Load("playerprefs.txt");
		SceneManager.LoadScene("Splash");
		Engine.Frame();
		Engine.Run(Console.In);
		PlayerPrefs.Save("playerprefs.txt");
	}
}
