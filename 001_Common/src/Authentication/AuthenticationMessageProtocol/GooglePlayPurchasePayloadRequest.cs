/*
 * Packs a user id and a payload string into a 1024-byte frame: the 4-byte type id, the 4-byte user
 * id and a 1016-byte zero-padded UTF-8 payload field. ParseDataStream reads these back from
 * offsets 4 and 8.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class GooglePlayPurchasePayloadRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 144;

        public int UserId;
        public string Payload = string.Empty;

        /// <summary>
        /// With this size the frame totals 4 + 4 + 1016 = 1024 bytes.
        /// </summary>
        private const int PayloadBytesLength = 1016;

        byte[] PayloadBytes = new byte[PayloadBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            UserId = BitConverter.ToInt32(dataStream, 4);
            Payload = Encoding.UTF8.GetString(dataStream, 8, PayloadBytesLength).Trim('\0');
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(UserId));

            byte[] textBytes = Encoding.UTF8.GetBytes(Payload);
            int copylength = textBytes.Length;
            // A payload over 1016 bytes is cut to its first 1016 bytes.
            if (copylength > PayloadBytesLength)
                copylength = PayloadBytesLength;
            Array.Copy(textBytes, PayloadBytes, copylength);
            dataStream.AddRange(PayloadBytes);

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
