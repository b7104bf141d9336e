/*
 * Returns a user id, an error code and an order id in a 267-byte frame. After the 4-byte type id
 * come the user id at offset 4, the error as an int at 8 and a 255-byte zero-padded UTF-8 order id
 * at 12. GetDataStream writes the parts in that order and ParseDataStream reads them back at the
 * same offsets.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class GooglePlayPurchasePayloadResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 145;

        public int UserId;
        /// <summary>
        /// Sent and read as its int value, and any int casts back whether or not the enum defines
        /// it.
        /// </summary>
        public Error.GooglePlayPurchasePayloadResponseError Error;
        public string OrderId = string.Empty;

        private const int OrderIdBytesLength = 255;

        byte[] OrderIdBytes = new byte[OrderIdBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            UserId = BitConverter.ToInt32(dataStream, 4);
            Error = (Error.GooglePlayPurchasePayloadResponseError) BitConverter.ToInt32(dataStream, 8);
            // Trim('\0') drops the zero padding after the id.
            OrderId = Encoding.UTF8.GetString(dataStream, 12, OrderIdBytesLength).Trim('\0');
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(UserId));
            dataStream.AddRange(BitConverter.GetBytes((int)Error));

            byte[] orderIdTextBytes = Encoding.UTF8.GetBytes(OrderId);
            int orderIdcopyLength = orderIdTextBytes.Length;
            // An id longer than 255 UTF-8 bytes is cut to its first 255.
            if (orderIdcopyLength > OrderIdBytesLength)
                orderIdcopyLength = OrderIdBytesLength;
            Array.Copy(orderIdTextBytes, OrderIdBytes, orderIdcopyLength);
            dataStream.AddRange(OrderIdBytes);

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
