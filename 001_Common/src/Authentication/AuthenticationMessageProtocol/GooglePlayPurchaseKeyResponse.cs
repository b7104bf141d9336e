/*
 * Carries the result for one order in a 522-byte frame: a user id, an error code, the order id and
 * the product id. After the 4-byte type id come the user id at offset 4 and the error as a 4-byte
 * int at 8. Two 255-byte zero-padded UTF-8 fields follow at 12 and 267. GetDataStream and
 * ParseDataStream use the same offsets, so a length change must go into both.
 */
using Authentication.AuthenticationMessageProtocol.Error;
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class GooglePlayPurchaseKeyResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 147;

        public int UserId;
        /// <summary>
        /// Goes on the wire as its underlying int value.
        /// </summary>
        public GooglePlayPurchaseKeyResponseError Error;
        public string OrderId = string.Empty;
        public string ProductId = string.Empty;

        private const int OrderIdBytesLength = 255;
        private const int ProductIdBytesLength = 255;

        byte[] OrderIdBytes = new byte[OrderIdBytesLength];
        byte[] ProductIdBytes = new byte[ProductIdBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            UserId = BitConverter.ToInt32(dataStream, 4);
            // The cast accepts any int, so a code the enum does not define still parses without
            // error.
            Error = (GooglePlayPurchaseKeyResponseError)BitConverter.ToInt32(dataStream, 8);
            OrderId = Encoding.UTF8.GetString(dataStream, 12, OrderIdBytesLength).Trim('\0');
            // ProductId starts at 12 + 255 = 267 and ends at the frame's last byte, 521.
            ProductId = Encoding.UTF8.GetString(dataStream, 12 + OrderIdBytesLength, ProductIdBytesLength).Trim('\0');
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(UserId));
            dataStream.AddRange(BitConverter.GetBytes((int)Error));

            byte[] textBytes = Encoding.UTF8.GetBytes(OrderId);
            int copylength = textBytes.Length;
            // Each text longer than 255 UTF-8 bytes is cut to its first 255.
            if (copylength > OrderIdBytesLength)
                copylength = OrderIdBytesLength;
            Array.Copy(textBytes, OrderIdBytes, copylength);
            dataStream.AddRange(OrderIdBytes);

            textBytes = Encoding.UTF8.GetBytes(ProductId);
            copylength = textBytes.Length;
            if (copylength > ProductIdBytesLength)
                copylength = ProductIdBytesLength;
            Array.Copy(textBytes, ProductIdBytes, copylength);
            dataStream.AddRange(ProductIdBytes);

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
