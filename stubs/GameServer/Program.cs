// Stand-in for the game's servers (authentication server and game server), which are not part
// of these sources. Starts both on 127.0.0.1 and runs until killed (Ctrl+C).
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            bool newTerms = Array.IndexOf(args, "--new-terms") >= 0;
            Server server = new Server(newTerms);
            server.Start();
            Console.WriteLine("GameServer stand-in listening on " + Server.Address + ":" + Server.AuthenticationPort
                + " (authentication) and " + Server.Address + ":" + Server.GamePort + " (game)"
                + (newTerms ? ", new terms outstanding" : string.Empty));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
