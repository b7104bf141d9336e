/*
 * Holds the game's settings in the static ConfigurationData and keeps them in config.dat under
 * Unity's persistent data path using BinaryFormatter. Load must run first, since Save does nothing
 * until it has. Each save runs on a fresh background thread, and both Save and Load wait for the
 * previous save thread, so file writes never overlap and a load never reads a half-written file.
 * Deserialization goes through a binder that admits only the Data and Guid types.
 */
using UnityEngine;
using System;
using System.IO;
using System.Threading;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Configuration
{
    public static class Controller
    {
        public static Data ConfigurationData = new Data();
        private static Thread saveConfigurationDataThread;
        private static bool isLoaded = false;

        public static void Save()
        {
            // Until Load has run, saving is skipped, so in-memory defaults cannot overwrite a file
            // that has not been read yet.
            if (!isLoaded) {
                return;
            }

            // Waiting on the previous thread keeps two writes to the same file from running at
            // once; the caller blocks until that save ends.
            saveConfigurationDataThread?.Join();
            saveConfigurationDataThread = new Thread(SaveConfigurationDataThreadWork);
            saveConfigurationDataThread.Start(Path.Combine(Application.persistentDataPath, "config.dat"));
        }

        private static void SaveConfigurationDataThreadWork(object param)
        {
            string filePath = Convert.ToString(param);

            Save(filePath);
        }

        private static void Save(string filePath)
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // File.Create replaces any existing file, so each save writes the whole record afresh.
            using (FileStream file = File.Create(filePath)) {
                binaryFormatter.Serialize(file, ConfigurationData);
                file.Close();
            }
        }

        public static void Load()
        {
            string filePath = Path.Combine(Application.persistentDataPath, "config.dat");
            // A pending save is finished before the file is checked and read.
            saveConfigurationDataThread?.Join();

            if (File.Exists(filePath)) {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Binder = new ConfigurationDataBinder();
                using (FileStream file = File.OpenRead(filePath)) {
                    try {
                        ConfigurationData = (Data)binaryFormatter.Deserialize(file);
                    } catch (SerializationException) when (file.Position == file.Length) {
                        LoadDefaultConfiguration();
                    }

                    // A stored zoom outside the minimum-to-maximum range, from either side, is
                    // reset to the default size.
                    if (ConfigurationData.CameraOrthographicSize > Game.ConfigurationConstant.CAMERA_ZOOM_MAXIMUM_SIZE) {
                        ConfigurationData.CameraOrthographicSize = Game.ConfigurationConstant.CAMERA_ZOOM_DEFAULT_SIZE;
                    }
                    if (ConfigurationData.CameraOrthographicSize < Game.ConfigurationConstant.CAMERA_ZOOM_MINIMUM_SIZE) {
                        ConfigurationData.CameraOrthographicSize = Game.ConfigurationConstant.CAMERA_ZOOM_DEFAULT_SIZE;
                    }

                    file.Close();
                }
            } else {
                LoadDefaultConfiguration();
            }

            // Set whether the file was read or defaults were used, which allows Save from then on.
            isLoaded = true;
        }

        /// <summary>
        /// Resets the stored session, user and character ids and the auto-connect flag, then saves;
        /// the save is skipped if Load has not run.
        /// </summary>
        public static void ClearSession()
        {
            ConfigurationData.SessionId = Guid.Empty;
            ConfigurationData.GooglePlayAutoConnect = false;
            ConfigurationData.UserId = 0;
            ConfigurationData.CharacterId = 0;
            Save();
        }

        /// <summary>
        /// Sets only the touch flag, enabled on any non-desktop device, and the zoom size; every
        /// other field keeps its current value.
        /// </summary>
        public static void LoadDefaultConfiguration()
        {
            ConfigurationData.IsTouchControlEnabled = SystemInfo.deviceType != DeviceType.Desktop;
            ConfigurationData.CameraOrthographicSize = Game.ConfigurationConstant.CAMERA_ZOOM_DEFAULT_SIZE;
        }

        /// <summary>
        /// Maps a type name from the stream to Data or Guid by full name; any other name aborts
        /// deserialization with a SerializationException.
        /// </summary>
        private sealed class ConfigurationDataBinder: SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Data).FullName) {
                    return typeof(Data);
                }

                if (typeName == typeof(Guid).FullName) {
                    return typeof(Guid);
                }

                throw new SerializationException("Unexpected type in configuration file: " + typeName);
            }
        }
    }
}
