/*
 * Reply with type id 60 carrying one lot's id, building area id, character id, position, size,
 * price, house price and a for-sale flag. Nine ints follow the type id at offsets 4 to 36 and the
 * one-byte flag ends the stream at 40, 41 bytes in all; GetDataStream and ParseDataStream must
 * keep the same field order.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class LotDataResponse : IMessage
    {
        public const int TypeId = 60;

        public int LotId;
        public int BuildingAreaId;
        public int CharacterId;
        public int LotX;
        public int LotY;
        public int LotWidth;
        public int LotHeight;
        public int LotPrice;
        public bool LotIsForSale;
        public int LotHousePrice;
        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(LotId));
            dataStream.AddRange(BitConverter.GetBytes(BuildingAreaId));
            dataStream.AddRange(BitConverter.GetBytes(CharacterId));
            dataStream.AddRange(BitConverter.GetBytes(LotX));
            dataStream.AddRange(BitConverter.GetBytes(LotY));
            dataStream.AddRange(BitConverter.GetBytes(LotWidth));
            dataStream.AddRange(BitConverter.GetBytes(LotHeight));
            dataStream.AddRange(BitConverter.GetBytes(LotPrice));
            // LotHousePrice goes out before LotIsForSale, not in declaration order, so the bool is
            // the last byte; ParseDataStream reads the price at 36 and the flag at 40 to match.
            dataStream.AddRange(BitConverter.GetBytes(LotHousePrice));
            dataStream.AddRange(BitConverter.GetBytes(LotIsForSale));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            LotId = BitConverter.ToInt32(dataStream, 4);
            BuildingAreaId = BitConverter.ToInt32(dataStream, 8);
            CharacterId = BitConverter.ToInt32(dataStream, 12);
            LotX = BitConverter.ToInt32(dataStream, 16);
            LotY = BitConverter.ToInt32(dataStream, 20);
            LotWidth = BitConverter.ToInt32(dataStream, 24);
            LotHeight = BitConverter.ToInt32(dataStream, 28);
            LotPrice = BitConverter.ToInt32(dataStream, 32);
            LotHousePrice = BitConverter.ToInt32(dataStream, 36);
            // Any nonzero byte at offset 40 parses as true.
            LotIsForSale = BitConverter.ToBoolean(dataStream, 40);
        }
    }
}
