/*
 * Calls Configuration.Controller directly, without GameClient. Each test gets its own temporary
 * persistentDataPath, and xUnit builds a new instance for each test, so every test has a fresh
 * folder that Dispose deletes. SaveAndReload saves, waits for the saving thread, then reloads into
 * empty Data, so every checked value must have come through the file.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Configuration;
using Xunit;

namespace Tests
{
    public class ConfigurationTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public ConfigurationTests()
        {
            UnityEngine.Application.persistentDataPath = folder;
            // The static data is replaced before Load, so no value set by an earlier test remains.
            Controller.ConfigurationData = new Configuration.Data();
            Controller.Load();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // Save writes on a thread of its own.
        private static void SaveAndReload()
        {
            Controller.Save();
            // The wait gives the saving thread time to finish; a reload before that could read an
            // old or partly written file.
            Thread.Sleep(500);
            // Empty Data before Load means every asserted value came from the file, not from
            // memory.
            Controller.ConfigurationData = new Configuration.Data();
            Controller.Load();
        }

        [Fact]
        public void SavedSettingsComeBackAtTheNextLoad()
        {
            Controller.ConfigurationData.Username = "anna";
            Controller.ConfigurationData.Language = 1;
            Controller.ConfigurationData.SessionId = Guid.NewGuid();
            Guid session = Controller.ConfigurationData.SessionId;

            SaveAndReload();

            Assert.Equal(("anna", 1, session), (Controller.ConfigurationData.Username, Controller.ConfigurationData.Language, Controller.ConfigurationData.SessionId));
        }

        /// <summary>
        /// Out-of-range sizes on either side (0.4 and 3.1) come back as 1.5, and 2.5 is kept as
        /// saved.
        /// </summary>
        [Theory]
        [InlineData(0.4f, 1.5f)]
        [InlineData(3.1f, 1.5f)]
        [InlineData(2.5f, 2.5f)]
        public void CameraSizeOutsideItsRangeComesBackAsTheDefault(float saved, float loaded)
        {
            Controller.ConfigurationData.CameraOrthographicSize = saved;

            SaveAndReload();

            Assert.Equal(loaded, Controller.ConfigurationData.CameraOrthographicSize);
        }

        [Fact]
        public void AFileOfAnotherTypeIsRefused()
        {
#pragma warning disable SYSLIB0011
            using (FileStream file = File.Create(Path.Combine(folder, "config.dat")))
            {
                // A Hashtable is written under the name Load reads, in place of the expected type.
                new BinaryFormatter().Serialize(file, new System.Collections.Hashtable());
            }
#pragma warning restore SYSLIB0011

            // Load is expected to throw SerializationException for the wrong object type.
            Assert.Throws<SerializationException>(() => Controller.Load());
        }
    }
}
