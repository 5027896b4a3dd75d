using System;

namespace Player
{
	/// <summary>Starts the game at its first scene (or the one named) and plays the commands read from standard input.</summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			Console.Out.NewLine = "\n";
			Commands player = new Commands();
			Console.Write(player.Start(args.Length > 0 ? args[0] : Game.FirstScene));
			string line;
			while (!player.HasQuit && (line = Console.ReadLine()) != null)
				Console.Write(player.Run(line));
			player.Finish();
			return 0;
		}
	}
}
