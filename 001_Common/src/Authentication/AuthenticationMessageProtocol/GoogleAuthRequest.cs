/*
 * Converts an auth code, a version string and a keep-logged-in flag to and from a fixed 515-byte
 * frame. The frame holds a 4-byte type id, two 255-byte zero-padded UTF-8 text fields and one flag
 * byte. GetDataStream writes the type id first and ParseDataStream skips those 4 bytes, so both
 * methods use the same offsets.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class GoogleAuthRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 136;

        private const int AuthCodeBytesLength = 255;
        private const int VersionBytesLength = 255;

        public string AuthCode = string.Empty;
        public string Version = string.Empty;
        public bool KeepUserLoggedIn = false;

        /// <summary>
        /// Scratch buffers reused by every GetDataStream call. Each is cleared before it is filled,
        /// so a shorter string never keeps trailing bytes from an earlier, longer one.
        /// </summary>
        byte[] AuthCodeBytes = new byte[AuthCodeBytesLength];
        byte[] VersionBytes = new byte[VersionBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            // Trim('\0') strips the zero padding, so a 5-byte code comes back as 5 characters, not
            // 255.
            AuthCode = Encoding.UTF8.GetString(dataStream, 4, AuthCodeBytesLength).Trim('\0');
            Version = Encoding.UTF8.GetString(dataStream, 4 + AuthCodeBytesLength, VersionBytesLength).Trim('\0');
            // The flag sits at 4 + 255 + 255 = 514, and any nonzero byte reads as true. A stream
            // shorter than 515 bytes makes these reads throw.
            KeepUserLoggedIn = BitConverter.ToBoolean(dataStream, 4 + AuthCodeBytesLength + VersionBytesLength);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            byte[] textBytes = Encoding.UTF8.GetBytes(AuthCode);
            int copylength = textBytes.Length;
            // Text whose UTF-8 form is longer than the field is cut to its first 255 bytes.
            if (copylength > AuthCodeBytesLength)
                copylength = AuthCodeBytesLength;
            Array.Clear(AuthCodeBytes, 0, AuthCodeBytes.Length);
            Array.Copy(textBytes, AuthCodeBytes, copylength);
            dataStream.AddRange(AuthCodeBytes);

            textBytes = Encoding.UTF8.GetBytes(Version);
            copylength = textBytes.Length;
            if (copylength > VersionBytesLength)
                copylength = VersionBytesLength;
            Array.Clear(VersionBytes, 0, VersionBytes.Length);
            Array.Copy(textBytes, VersionBytes, copylength);
            dataStream.AddRange(VersionBytes);

            dataStream.AddRange(BitConverter.GetBytes(KeepUserLoggedIn));
            
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
