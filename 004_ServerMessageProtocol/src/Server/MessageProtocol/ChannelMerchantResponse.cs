/*
 * Carries one merchant's data in a fixed 36-byte message: the type id followed by eight Int32
 * values, the last being the Currency enum cast to int. ParseDataStream reads the same values back
 * at offsets 4 through 32, so any change to the write order must be mirrored there.
 */
using MessageProtocolInterface;
using Server.MessageProtocol.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class ChannelMerchantResponse : IMessage
    {
        public const int TypeId = 143;
        public int MerchantCount = 0;
        public int MerchantId = 0;
        public int MerchantX = 0;
        public int MerchantY = 0;
        public int ChannelId = 0;
        public int ViewDirection = 0;
        public int DefaultBuyPricePercent = 0;
        /// <summary>
        /// Transmitted as its integer value; casting back does not check that the number names a
        /// defined Currency member.
        /// </summary>
        public Currency Currency;

        public byte[] GetDataStream()
        {
            List<byte> streamBytes = new List<byte>();

            streamBytes.AddRange(BitConverter.GetBytes(TypeId));
            streamBytes.AddRange(BitConverter.GetBytes(MerchantCount));
            streamBytes.AddRange(BitConverter.GetBytes(MerchantId));
            streamBytes.AddRange(BitConverter.GetBytes(MerchantX));
            streamBytes.AddRange(BitConverter.GetBytes(MerchantY));
            streamBytes.AddRange(BitConverter.GetBytes(ChannelId));
            streamBytes.AddRange(BitConverter.GetBytes(ViewDirection));
            streamBytes.AddRange(BitConverter.GetBytes(DefaultBuyPricePercent));
            // BitConverter has no enum overload; the int cast selects the 4-byte Int32 one, which
            // matches ToInt32 at offset 32.
            streamBytes.AddRange(BitConverter.GetBytes((int)Currency));

            return streamBytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            MerchantCount = BitConverter.ToInt32(dataStream, 4);
            MerchantId = BitConverter.ToInt32(dataStream, 8);
            MerchantX = BitConverter.ToInt32(dataStream, 12);
            MerchantY = BitConverter.ToInt32(dataStream, 16);
            ChannelId = BitConverter.ToInt32(dataStream, 20);
            ViewDirection = BitConverter.ToInt32(dataStream, 24);
            DefaultBuyPricePercent = BitConverter.ToInt32(dataStream, 28);
            Currency = (Currency)BitConverter.ToInt32(dataStream, 32);
        }
    }
}
