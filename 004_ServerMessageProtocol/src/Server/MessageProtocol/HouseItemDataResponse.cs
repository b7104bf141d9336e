/*
 * Describes one item placed in a house: house and item ids, position, count, a response mode, size
 * and a transmission Guid. After the 4-byte type id come eight 4-byte integers and then the Guid's
 * 36-character text, 72 bytes in all. ParseDataStream reads the same offsets, so its order must
 * follow GetDataStream.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class HouseItemDataResponse : IMessage
    {
        public const int TypeId = 64;

        public int HouseId;

        public int ItemId;

        public int HouseItemX;
        public int HouseItemY;

        public int HouseItemCount;

        /// <summary>
        /// Mode travels on the wire as its int value: 0 for AllData and 1 for SingleData.
        /// </summary>
        public enum Mode
        {
            AllData = 0,
            SingleData = 1
        };

        /// <summary>
        /// The mode is stored as an int so BitConverter can write and read it directly, and the
        /// property casts to and from Mode. A parsed value outside 0 and 1 is kept as it is.
        /// </summary>
        private int dataResponseMode = (int)Mode.AllData;
        public Mode DataResponseMode
        {
            get { return (Mode)dataResponseMode; }
            set { dataResponseMode = (int)value; }
        }

        public int HouseItemWidth;
        public int HouseItemHeight;

        public Guid TransmissionId;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            dataStream.AddRange(BitConverter.GetBytes(HouseId));

            dataStream.AddRange(BitConverter.GetBytes(ItemId));

            dataStream.AddRange(BitConverter.GetBytes(HouseItemX));
            dataStream.AddRange(BitConverter.GetBytes(HouseItemY));

            dataStream.AddRange(BitConverter.GetBytes(HouseItemCount));

            dataStream.AddRange(BitConverter.GetBytes(dataResponseMode));

            dataStream.AddRange(BitConverter.GetBytes(HouseItemWidth));
            dataStream.AddRange(BitConverter.GetBytes(HouseItemHeight));

            dataStream.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            HouseId = BitConverter.ToInt32(dataStream, 4);

            ItemId = BitConverter.ToInt32(dataStream, 8);

            HouseItemX = BitConverter.ToInt32(dataStream, 12);
            HouseItemY = BitConverter.ToInt32(dataStream, 16);

            HouseItemCount = BitConverter.ToInt32(dataStream, 20);

            dataResponseMode = BitConverter.ToInt32(dataStream, 24);

            HouseItemWidth = BitConverter.ToInt32(dataStream, 28);
            HouseItemHeight = BitConverter.ToInt32(dataStream, 32);

            // Bytes 36 to 71 hold the hyphenated Guid text written by TransmissionId.ToString().
            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 36, 36)));
        }
    }
}
