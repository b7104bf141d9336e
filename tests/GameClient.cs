using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace Tests
{
    // The example's client as a new start of the program: loaded into a context of its own, so
    // the scripts' static state starts anew; driven by typed commands, read on the printed screen.
    internal sealed class GameClient : IDisposable
    {
        /// <summary>
        /// Only these assemblies load anew in each context. Load returns null for every other one,
        /// such as the test framework, so those are shared from the default context.
        /// </summary>
        private static readonly string[] ProgramAssemblies = { "Example", "Assembly-CSharp", "UnityEngine", "ClientSocket", "Common", "ServerMessageProtocol" };

        private readonly Type client;
        private readonly Type host;

        static GameClient()
        {
            // The test's thread plays the player's main thread and sleeps between frames; the
            // sockets' callbacks must not wait for the pool to grow.
            System.Threading.ThreadPool.SetMinThreads(16, 16);
        }

        public GameClient(string persistentDataPath)
        {
            var context = new ProgramContext();
            client = context.LoadFromAssemblyName(new AssemblyName("Example")).GetType("Example.Client");
            host = context.LoadFromAssemblyName(new AssemblyName("UnityEngine")).GetType("UnityEngine.Host");
            // The client's log goes to TextWriter.Null, so nothing is printed beside the screen.
            host.GetField("Log").SetValue(null, TextWriter.Null);
            client.GetMethod("Start").Invoke(null, new object[] { persistentDataPath });
        }

        public string Screen
        {
            get { return (string)client.GetMethod("Screen").Invoke(null, null); }
        }

        public bool HasQuit
        {
            get { return (bool)client.GetProperty("Quit").GetValue(null); }
        }

        public List<string> Errors
        {
            get { return (List<string>)host.GetField("Errors").GetValue(null); }
        }

        /// <summary>
        /// Runs the commands in order and returns the screen after the last one. With no command it
        /// returns null.
        /// </summary>
        public string Do(params string[] commands)
        {
            string screen = null;
            foreach (string command in commands)
            {
                screen = (string)client.GetMethod("Execute").Invoke(null, new object[] { command });
            }
            return screen;
        }

        public void Dispose()
        {
            // Disposing types quit, so every test's client leaves the game as a player would.
            Do("quit");
        }

        private sealed class ProgramContext : AssemblyLoadContext
        {
            protected override Assembly Load(AssemblyName name)
            {
                // The program's own assemblies come from the test's output folder. Any other name
                // is left to the default context.
                return Array.IndexOf(ProgramAssemblies, name.Name) < 0 ? null : LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
            }
        }
    }
}
