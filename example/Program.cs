// The start: `dotnet run --project example [FOLDER]` runs the game client in this console, with
// its saved settings in FOLDER. Each typed command is played as the player's input, then the
// screen is printed.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Client.Start(args.Length > 0 ? args[0] : null);
            Console.WriteLine(Client.Screen());
            Console.WriteLine(Client.Commands);

            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.Add("quit");
            }) { IsBackground = true }.Start();

            while (!Client.Quit)
            {
                if (lines.TryTake(out string line))
                {
                    Console.WriteLine(Client.Execute(line));
                }
                else
                {
                    Host.RunFor(Host.FrameSeconds);
                }
            }
        }
    }
}
