// The start: builds the scene, then runs the commands read from standard input, one a line.
using System;

public static class Program
{
	public static void Main()
	{
		var host = new GameHost();
		string startup = host.Build();
		if (startup.Length > 0)
		{
			Console.WriteLine(startup);
		}
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string command = line.Trim();
			if (command.Length == 0 || command.StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + command);
			string result = host.Run(command);
			if (result.Length > 0)
			{
				Console.WriteLine(result);
			}
		}
	}
}
