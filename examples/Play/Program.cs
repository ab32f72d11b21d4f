// Plays the game's scenes from typed commands: `dotnet run --project examples/Play [SCENE]`,
// then one command a line (see Host.Run).
using System;
using UnityEngine;

namespace Play
{
	public static class Program
	{
		public static void Main (string[] args)
		{
			var host = new Host (Console.Out, args.Length > 0 ? args [0] : "SelectPlayerScene");
			string line;
			while (!Engine.quit && (line = Console.ReadLine ()) != null)
				host.Run (line);
		}
	}
}
