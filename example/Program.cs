using System;
using UnityEngine;

/// <summary>
/// Starts the game at scene 0 and plays it, a typed command a line, until the input ends or the game
/// quits.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Host host = new Host();
		Console.Write(host.Report());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.Write(host.Run(line));
		}
	}
}
