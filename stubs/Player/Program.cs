// Plain stand-in for the Unity player, not the engine's: the console program that opens the
// game's boot scene and reads one command a line from standard input.
using System;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Options options = new Options();
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--prefs": options.Prefs = args[++i]; break;
				case "--language": options.Language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true); break;
				case "--device": options.Device = args[++i]; break;
				case "--seed": options.Seed = int.Parse(args[++i]); break;
				case "--debug": options.Debug = true; break;
				default:
					Console.Error.WriteLine("usage: Player [--prefs FILE] [--language LANGUAGE] [--device MODEL] [--seed N] [--debug]");
					return 2;
			}
		}

		GameSession session = GameSession.Start(options);
		string line;
		while ((line = Console.ReadLine()) != null && session.Execute(line))
		{
		}
		return 0;
	}
}
