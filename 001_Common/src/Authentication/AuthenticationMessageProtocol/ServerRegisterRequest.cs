/*
 * Serializes a server's key, secret, version, name, region, port and population in a 1012-byte
 * frame. After the 4-byte type id come five 200-byte zero-padded UTF-8 text fields at offsets 4,
 * 204, 404, 604 and 804, in the order key, secret, version, name, region. The port follows at 1004
 * and the population at 1008, each a 4-byte int. GetDataStream appends the parts in this order and
 * ParseDataStream reads them at the same offsets, so a change to any field length must be made in
 * both.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class ServerRegisterRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 116;

        public string AuthenticationKey = string.Empty;
        public string AuthenticationSecret = string.Empty;
        public string Version = string.Empty;
        public string ServerName = string.Empty;
        public string Region = string.Empty;
        public int ServerPort;
        public int Population;

        private const int AuthenticationKeyBytesLength = 200;
        private const int AuthenticationSecretBytesLength = 200;
        private const int VersionBytesLength = 200;
        private const int ServerNameBytesLength = 200;
        private const int RegionBytesLength = 200;

        /// <summary>
        /// One reusable padded buffer per text field. Each is cleared before every fill, so
        /// leftovers from a longer earlier value never reach the stream.
        /// </summary>
        byte[] AuthenticationKeyBytes = new byte[AuthenticationKeyBytesLength];
        byte[] AuthenticationSecretBytes = new byte[AuthenticationSecretBytesLength];
        byte[] VersionBytes = new byte[VersionBytesLength];
        byte[] ServerNameBytes = new byte[ServerNameBytesLength];
        byte[] RegionBytes = new byte[RegionBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            // Each text read takes exactly 200 bytes and trims the trailing zeros. A stream
            // shorter than 1012 bytes throws on one of these reads.
            AuthenticationKey = Encoding.UTF8.GetString(dataStream, 4, AuthenticationKeyBytesLength).Trim('\0');
            AuthenticationSecret = Encoding.UTF8.GetString(dataStream, 4 + AuthenticationKeyBytesLength, AuthenticationSecretBytesLength).Trim('\0');
            Version = Encoding.UTF8.GetString(dataStream, 4 + AuthenticationKeyBytesLength + AuthenticationSecretBytesLength, VersionBytesLength).Trim('\0');
            ServerName = Encoding.UTF8.GetString(dataStream, 4 + AuthenticationKeyBytesLength + AuthenticationSecretBytesLength + VersionBytesLength, ServerNameBytesLength).Trim('\0');
            Region = Encoding.UTF8.GetString(dataStream, 4 + AuthenticationKeyBytesLength + AuthenticationSecretBytesLength + VersionBytesLength + ServerNameBytesLength, RegionBytesLength).Trim('\0');
            // The lengths are summed in a different order from the field layout, but the total is
            // the same: 4 + 5 × 200 = 1004.
            ServerPort = BitConverter.ToInt32(dataStream, 4 + AuthenticationKeyBytesLength + AuthenticationSecretBytesLength + ServerNameBytesLength + RegionBytesLength + VersionBytesLength);
            // Population follows the 4-byte port, at 1004 + 4 = 1008.
            Population = BitConverter.ToInt32(dataStream, 4 + AuthenticationKeyBytesLength + AuthenticationSecretBytesLength + ServerNameBytesLength + RegionBytesLength + VersionBytesLength + 4);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            byte[] textBytes = Encoding.UTF8.GetBytes(AuthenticationKey);
            int copylength = textBytes.Length;
            // A text whose UTF-8 form exceeds 200 bytes is cut to its first 200. Shorter text ends
            // in zeros because the buffer was cleared first.
            if (copylength > AuthenticationKeyBytesLength)
                copylength = AuthenticationKeyBytesLength;
            Array.Clear(AuthenticationKeyBytes, 0, AuthenticationKeyBytes.Length);
            Array.Copy(textBytes, AuthenticationKeyBytes, copylength);
            dataStream.AddRange(AuthenticationKeyBytes);

            textBytes = Encoding.UTF8.GetBytes(AuthenticationSecret);
            copylength = textBytes.Length;
            if (copylength > AuthenticationSecretBytesLength)
                copylength = AuthenticationSecretBytesLength;
            Array.Clear(AuthenticationSecretBytes, 0, AuthenticationSecretBytes.Length);
            Array.Copy(textBytes, AuthenticationSecretBytes, copylength);
            dataStream.AddRange(AuthenticationSecretBytes);

            textBytes = Encoding.UTF8.GetBytes(Version);
            copylength = textBytes.Length;
            if (copylength > VersionBytesLength)
                copylength = VersionBytesLength;
            Array.Clear(VersionBytes, 0, VersionBytes.Length);
            Array.Copy(textBytes, VersionBytes, copylength);
            dataStream.AddRange(VersionBytes);

            textBytes = Encoding.UTF8.GetBytes(ServerName);
            copylength = textBytes.Length;
            if (copylength > ServerNameBytesLength)
                copylength = ServerNameBytesLength;
            Array.Clear(ServerNameBytes, 0, ServerNameBytes.Length);
            Array.Copy(textBytes, ServerNameBytes, copylength);
            dataStream.AddRange(ServerNameBytes);

            textBytes = Encoding.UTF8.GetBytes(Region);
            copylength = textBytes.Length;
            if (copylength > RegionBytesLength)
                copylength = RegionBytesLength;
            Array.Clear(RegionBytes, 0, RegionBytes.Length);
            Array.Copy(textBytes, RegionBytes, copylength);
            dataStream.AddRange(RegionBytes);

            // Port and population use BitConverter's platform byte order, so sender and receiver
            // must match.
            dataStream.AddRange(BitConverter.GetBytes(ServerPort));

            dataStream.AddRange(BitConverter.GetBytes(Population));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
