/*
 * Serializes an order id into a 259-byte frame: the 4-byte type id, then one 255-byte zero-padded
 * UTF-8 field, which ParseDataStream reads back after skipping the type id.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class GooglePlayPurchaseDeliveredRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 148;

        public string OrderId;

        private const int OrderIdBytesLength = 255;

        byte[] OrderIdBytes = new byte[OrderIdBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            // Trim('\0') removes the zero padding left after a shorter id.
            OrderId = Encoding.UTF8.GetString(dataStream, 4, OrderIdBytesLength).Trim('\0');
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            // OrderId has no default, so it must be set before serializing, because
            // Encoding.GetBytes throws on null.
            byte[] textBytes = Encoding.UTF8.GetBytes(OrderId);
            int copylength = textBytes.Length;
            if (copylength > OrderIdBytesLength)
                copylength = OrderIdBytesLength;
            Array.Copy(textBytes, OrderIdBytes, copylength);
            dataStream.AddRange(OrderIdBytes);

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
