// The start: does the engine's part (runtime init, first scene, frames) and runs the given steps.
using System;
using System.IO;

namespace FenvoRa.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Environment.GetEnvironmentVariable("FENVORA_DATA");
            if (string.IsNullOrEmpty(data))
                data = Path.Combine(Directory.GetCurrentDirectory(), "fenvora-data");
            var game = new GameHost();
            game.Start(data);
            if (args.Length == 0)
                args = new[] { "frames:300" };
            foreach (string step in args)
                game.Run(step);
            return 0;
        }
    }
}
