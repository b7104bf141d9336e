/*
 * Carries a username, password hash text, version and keep-logged-in flag in a 770-byte frame.
 * After the 4-byte type id come three 255-byte zero-padded UTF-8 fields at offsets 4, 259 and 514,
 * then one flag byte at 769. GetDataStream builds the frame in that order and ParseDataStream
 * reads it back at the same offsets.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class UserLoginRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 2;

        public string Username = string.Empty;
        public string PasswordMd5Hash = string.Empty;
        public string Version = string.Empty;
        public bool KeepUserLoggedIn = false;

        private const int UsernameBytesLength = 255;
        private const int PasswordBytesLength = 255;
        private const int VersionBytesLength = 255;

        /// <summary>
        /// Reused padded buffers, cleared before each fill so that a shorter value sent after a
        /// longer one carries no stale bytes.
        /// </summary>
        byte[] UsernameBytes = new byte[UsernameBytesLength];
        byte[] PasswordBytes = new byte[PasswordBytesLength];
        byte[] VersionBytes = new byte[VersionBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            // A stream shorter than 770 bytes makes these reads throw. Trim('\0') removes the
            // padding from each field.
            Username = Encoding.UTF8.GetString(dataStream, 4, UsernameBytesLength).Trim('\0');
            PasswordMd5Hash = Encoding.UTF8.GetString(dataStream, 4 + UsernameBytesLength, PasswordBytesLength).Trim('\0');
            Version = Encoding.UTF8.GetString(dataStream, 4 + UsernameBytesLength + PasswordBytesLength, VersionBytesLength).Trim('\0');
            // The flag is at 4 + 3 × 255 = 769, and any nonzero byte reads as true.
            KeepUserLoggedIn = BitConverter.ToBoolean(dataStream, 4 + UsernameBytesLength + PasswordBytesLength + VersionBytesLength);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            byte[] textBytes = Encoding.UTF8.GetBytes(Username);
            int copylength = textBytes.Length;
            // Text whose UTF-8 form exceeds 255 bytes is cut to its first 255.
            if (copylength > UsernameBytesLength)
                copylength = UsernameBytesLength;
            Array.Clear(UsernameBytes, 0, UsernameBytes.Length);
            Array.Copy(textBytes, UsernameBytes, copylength);
            dataStream.AddRange(UsernameBytes);

            textBytes = Encoding.UTF8.GetBytes(PasswordMd5Hash);
            copylength = textBytes.Length;
            if (copylength > PasswordBytesLength)
                copylength = PasswordBytesLength;
            Array.Clear(PasswordBytes, 0, PasswordBytes.Length);
            Array.Copy(textBytes, PasswordBytes, copylength);
            dataStream.AddRange(PasswordBytes);

            textBytes = Encoding.UTF8.GetBytes(Version);
            copylength = textBytes.Length;
            if (copylength > VersionBytesLength)
                copylength = VersionBytesLength;
            Array.Clear(VersionBytes, 0, VersionBytes.Length);
            Array.Copy(textBytes, VersionBytes, copylength);
            dataStream.AddRange(VersionBytes);

            // BitConverter writes the bool as a single byte, which makes the frame 770 bytes long.
            dataStream.AddRange(BitConverter.GetBytes(KeepUserLoggedIn));
            
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
