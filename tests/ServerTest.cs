using System;
using System.IO;

namespace Tests
{
    // A job test's server stand-in, started in-process, and a folder for the client's saved settings.
    public abstract class ServerTest : IDisposable
    {
        protected readonly GameServer.Server Server;
        protected readonly string Folder = Directory.CreateTempSubdirectory().FullName;

        protected ServerTest(bool newTerms = false)
        {
            // xUnit makes a new instance for each test, so every test gets a fresh server and
            // folder.
            Server = new GameServer.Server(newTerms);
            Server.Start();
        }

        public void Dispose()
        {
            Server.Stop();
            // Removes the folder together with all settings the clients saved in it.
            Directory.Delete(Folder, true);
        }
    }
}
