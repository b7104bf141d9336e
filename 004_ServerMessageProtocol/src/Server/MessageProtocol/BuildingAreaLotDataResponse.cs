/*
 * Serializes and parses one lot record of a building area as a fixed 81-byte message for the
 * IMessage protocol. BitConverter writes the values in the machine's byte order. GetDataStream
 * writes a 4-byte type id and then each field in declaration order. ParseDataStream reads the
 * fields back from hard-coded offsets and skips the type id at offset 0, so the two methods must
 * change together.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class BuildingAreaLotDataResponse : IMessage
    {
        public const int TypeId = 34;
        public int LotCount;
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

        public Guid TransmissionId;

        public Byte[] GetDataStream()
        {
            List<byte> AuxList = new List<byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(LotCount));
            AuxList.AddRange(BitConverter.GetBytes(LotId));
            AuxList.AddRange(BitConverter.GetBytes(BuildingAreaId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterId));
            AuxList.AddRange(BitConverter.GetBytes(LotX));
            AuxList.AddRange(BitConverter.GetBytes(LotY));
            AuxList.AddRange(BitConverter.GetBytes(LotWidth));
            AuxList.AddRange(BitConverter.GetBytes(LotHeight));
            AuxList.AddRange(BitConverter.GetBytes(LotPrice));
            // BitConverter writes a bool as a single byte, which is why every later offset in
            // ParseDataStream is odd rather than a multiple of four.
            AuxList.AddRange(BitConverter.GetBytes(LotIsForSale));
            AuxList.AddRange(BitConverter.GetBytes(LotHousePrice));
            // Guid.ToString() gives the 36-character hyphenated form, all ASCII, so this adds
            // exactly 36 bytes and the message ends at byte 81.
            AuxList.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(Byte[] dataStream)
        {
            LotCount = BitConverter.ToInt32(dataStream, 4);
            LotId = BitConverter.ToInt32(dataStream, 8);
            BuildingAreaId = BitConverter.ToInt32(dataStream, 12);
            CharacterId = BitConverter.ToInt32(dataStream, 16);
            LotX = BitConverter.ToInt32(dataStream, 20);
            LotY = BitConverter.ToInt32(dataStream, 24);
            LotWidth = BitConverter.ToInt32(dataStream, 28);
            LotHeight = BitConverter.ToInt32(dataStream, 32);
            LotPrice = BitConverter.ToInt32(dataStream, 36);
            LotIsForSale = BitConverter.ToBoolean(dataStream, 40);
            // Offset 41 follows the one-byte flag at 40: LotHousePrice takes bytes 41 to 44, and
            // the identifier text starts at 45.
            LotHousePrice = BitConverter.ToInt32(dataStream, 41);

            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 45, 36)));
        }
    }
}
