using System;
using System.IO;

namespace Belsavel.Player
{
    /// <summary>
    /// dotnet run --project player [frames]: starts the game against the server stand-in and plays until the game
    /// scene is loaded and the login's change events are sent (at most the given number of frames, 3000 by
    /// default). Exits with 0 if the game scene was reached. The player's and the server's data stay in
    /// player-data beside the program, so a second run goes on from the first.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int frames = args.Length > 0 ? int.Parse(args[0]) : 3000;
            using (var player = new Player(Path.Combine(AppContext.BaseDirectory, "player-data")))
            {
                return player.Run(frames) ? 0 : 1;
            }
        }
    }
}
