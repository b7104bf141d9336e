/*
 * Sends one house's id, lot and position together with HouseCount and a TransmissionId in a
 * 60-byte frame: six 4-byte integers including the type id, followed by the Guid as 36 UTF-8 text
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class BuildingAreaHouseDataResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 40;
        public int HouseCount;
        public int HouseId;
        public int LotId;
        public int HouseX;
        public int HouseY;
        public Guid TransmissionId;

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(HouseCount));
            dataStream.AddRange(BitConverter.GetBytes(HouseId));
            dataStream.AddRange(BitConverter.GetBytes(LotId));
            dataStream.AddRange(BitConverter.GetBytes(HouseX));
            dataStream.AddRange(BitConverter.GetBytes(HouseY));
            // The Guid is written as its 36-character hyphenated string rather than its 16 raw
            // bytes, so the offset (24) and length (36) in ParseDataStream must match this form.
            dataStream.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            HouseCount = BitConverter.ToInt32(dataStream, 4);
            HouseId = BitConverter.ToInt32(dataStream, 8);
            LotId = BitConverter.ToInt32(dataStream, 12);
            HouseX = BitConverter.ToInt32(dataStream, 16);
            HouseY = BitConverter.ToInt32(dataStream, 20);
            // Requires at least 60 bytes, and a malformed Guid string makes the Guid constructor
            // throw FormatException.
            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 24, 36)));
        }
    }
}
