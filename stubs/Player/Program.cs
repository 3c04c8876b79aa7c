// Stand-in for the Unity player: starts the game, then reads typed commands from standard input
// until quit or the end of input.
using System;

namespace Player
{
	public static class Program
	{
		public static void Main()
		{
			Console.Out.WriteLine("Cellar: " + Player.Commands);
			var player = new Player();

			string line;

			while ((line = Console.ReadLine()) != null && player.Execute(line))
			{
			}

			player.Quit();
		}
	}
}
