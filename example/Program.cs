using System;

/// <summary>
/// The start: builds the game's scenes, loads the main menu and reads commands from standard input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null)
			host.Run(line);
	}
}
