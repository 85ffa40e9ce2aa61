using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game as the engine would start its build, then reads one command a line from
/// standard input: click NAME, click X Y, wait SECONDS, key NAME, look, look NAME.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Output = Console.WriteLine;
		Game.Setup (args.Length > 0 ? int.Parse (args [0]) : Environment.TickCount);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Game.Command (line);
		}
	}
}
