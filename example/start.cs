using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Builds the scene, loads PlayerPrefs from the file that
/// PLAYERPREFS names, plays the first frame and prints the screen; then plays one command a line
/// from standard input (click LABEL, key K, drag NAME DX, wait S), a frame and the screen after
/// each. At quit or the end of input the app is closed and PlayerPrefs saved.
/// </summary>
public static class start
{
	public static void Main()
	{
		string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		PlayerPrefs.Load(prefs);
		Scene.Build();
		Player.Frame(0.1f);
		Console.Write(Player.Show());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] command = line.Trim().Split(' ', 2);
			string arg = command.Length > 1 ? command[1] : "";
			if (command[0] == "click")
			{
				if (!Player.Click(arg)) Console.WriteLine("нет кнопки " + arg);
			}
			else if (command[0] == "key") Player.Key(arg);
			else if (command[0] == "drag")
			{
				int at = arg.LastIndexOf(' ');
				if (!Player.Drag(arg.Substring(0, at), float.Parse(arg.Substring(at + 1), CultureInfo.InvariantCulture))) Console.WriteLine("нет объекта " + arg);
			}
			else if (command[0] == "wait")
			{
				for (int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 10); frames > 0; frames--) Player.Frame(0.1f);
			}
			else Console.WriteLine("команды: click LABEL, key K, drag NAME DX, wait S, quit");
			Player.Frame(0.1f);
			Console.Write(Player.Show());
		}
		Player.Quit();
		PlayerPrefs.Save(prefs);
	}
}
