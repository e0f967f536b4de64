// The start: runs the game from its first scene in the engine stand-in and reads typed commands
// from standard input (see README).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// The tables are written with '.' decimals, as the device the game was made for reads them.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		SceneTable.RegisterAll();
		Engine.LoadFirstScene(SceneTable.FirstScene);
		Engine.Frame();
		var commands = new Commands(Console.Out);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (!commands.Run(line))
				break;
		}
		Engine.Flush();
		return 0;
	}
}
