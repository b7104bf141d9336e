/*
 * Serializable settings record that Configuration.Controller writes to and reads from its file.
 * The constructor supplies defaults: empty username and server address, session id empty, user and
 * character id 0, volume 1, user kept logged in, and camera size at the zoom default.
 */
using System;

namespace Configuration
{
    [Serializable]
    public class Data
    {
        public string Username;
        public int Language;
        public bool IsTouchControlEnabled;
        public bool KeepUserLoggedIn;
        public float CameraOrthographicSize;
        public float SfxVolume;
        public Guid SessionId;
        public int UserId;
        public int CharacterId;
        public string GameServerIp;
        public int GameServerPort;
        public bool GooglePlayAutoConnect;
        public bool IsNativeConnectEnabled;

        public Data()
        {
            Username = string.Empty;
            Language = 0;
            IsTouchControlEnabled = false;
            KeepUserLoggedIn = true;
            CameraOrthographicSize = Game.ConfigurationConstant.CAMERA_ZOOM_DEFAULT_SIZE;
            SfxVolume = 1f;
            SessionId = Guid.Empty;
            UserId = 0;
            // A character id of 0 means none is stored; the character select screen only starts
            // play on its own when this is non-zero.
            CharacterId = 0;
            GameServerIp = string.Empty;
            GameServerPort = 0;
            GooglePlayAutoConnect = false;
            IsNativeConnectEnabled = false;
        }
    }
}
