/*
 * Carries a user id, an order id and a key in a 904-byte frame. The frame is a 4-byte type id, a
 * 4-byte user id, a 128-byte order id field and a 768-byte key field, with both texts zero-padded
 * UTF-8. GetDataStream appends the parts in that order and ParseDataStream reads them at offsets
 * 4, 8 and 136.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class GooglePlayPurchaseKeyRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 146;

        public int UserId;
        public string OrderId;
        public string Key = string.Empty;

        private const int OrderIdBytesLength = 128;
        private const int KeyBytesLength = 768;

        byte[] OrderIdBytes = new byte[OrderIdBytesLength];
        /// <summary>
        /// The padded 768-byte buffer for the Key field.
        /// </summary>
        byte[] MessageBytes = new byte[KeyBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            // BitConverter reads the user id in the platform's byte order, the same order GetBytes
            // wrote it in, so both ends must share that order.
            UserId = BitConverter.ToInt32(dataStream, 4);   
            OrderId = Encoding.UTF8.GetString(dataStream, 8, OrderIdBytesLength).Trim('\0');
            // Key starts at 8 + 128 = 136 and runs to the last byte, 903.
            Key = Encoding.UTF8.GetString(dataStream, 8 + OrderIdBytesLength, KeyBytesLength).Trim('\0');
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(UserId));

            // OrderId has no default and must be set before this call, because a null value throws
            // here.
            byte[] textBytes = Encoding.UTF8.GetBytes(OrderId);
            int copylength = textBytes.Length;
            if (copylength > OrderIdBytesLength)
                copylength = OrderIdBytesLength;
            Array.Copy(textBytes, OrderIdBytes, copylength);
            dataStream.AddRange(OrderIdBytes);

            textBytes = Encoding.UTF8.GetBytes(Key);
            copylength = textBytes.Length;
            if (copylength > KeyBytesLength)
                copylength = KeyBytesLength;
            Array.Copy(textBytes, MessageBytes, copylength);
            dataStream.AddRange(MessageBytes);

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
