/*
 * Serializes warp data as a fixed 48-byte message. It holds a 4-byte TypeId of 46, then nine
 * 32-bit ints for the warp's id, channel, position and target, then two 32-bit floats for its
 * size. ParseDataStream reads each field at a hard-coded offset, so it and GetDataStream must keep
 * the same field order. BitConverter uses the machine's byte order on both sides.
 */
using MessageProtocolInterface;
using System.Collections.Generic;
using System;

namespace Server.MessageProtocol
{
    public class WarpDataResponse : IMessage
    {
        public const int TypeId = 46;

        public int WarpId;
        public int ChannelId;
        public int WarpX;
        public int WarpY;
        public int WarpTargetChannelId;
        public int WarpTargetChannelTypeId;
        public int WarpTargetChannelReferenceId;
        public int WarpTargetX;
        public int WarpTargetY;

        /// <summary>
        /// The sizes are floats while the positions are ints, but both take 4 bytes, so the offsets
        /// keep stepping by 4.
        /// </summary>
        public float WarpSizeX;
        public float WarpSizeY;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            dataStream.AddRange(BitConverter.GetBytes(WarpId));
            dataStream.AddRange(BitConverter.GetBytes(ChannelId));
            dataStream.AddRange(BitConverter.GetBytes(WarpX));
            dataStream.AddRange(BitConverter.GetBytes(WarpY));

            dataStream.AddRange(BitConverter.GetBytes(WarpTargetChannelId));
            dataStream.AddRange(BitConverter.GetBytes(WarpTargetChannelTypeId));
            dataStream.AddRange(BitConverter.GetBytes(WarpTargetChannelReferenceId));
            dataStream.AddRange(BitConverter.GetBytes(WarpTargetX));
            dataStream.AddRange(BitConverter.GetBytes(WarpTargetY));

            dataStream.AddRange(BitConverter.GetBytes(WarpSizeX));
            dataStream.AddRange(BitConverter.GetBytes(WarpSizeY));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // Offsets start at 4 to skip the unchecked type id; for example, WarpY is the fourth
            // int, at 4 + 3×4 = 16.
            WarpId = BitConverter.ToInt32(dataStream, 4);
            ChannelId = BitConverter.ToInt32(dataStream, 8);
            WarpX = BitConverter.ToInt32(dataStream, 12);
            WarpY = BitConverter.ToInt32(dataStream, 16);

            WarpTargetChannelId = BitConverter.ToInt32(dataStream, 20);
            WarpTargetChannelTypeId = BitConverter.ToInt32(dataStream, 24);
            WarpTargetChannelReferenceId = BitConverter.ToInt32(dataStream, 28);
            WarpTargetX = BitConverter.ToInt32(dataStream, 32);
            WarpTargetY = BitConverter.ToInt32(dataStream, 36);

            // The floats follow the nine ints at 4 + 9×4 = 40; a stream shorter than 48 bytes
            // makes BitConverter throw.
            WarpSizeX = BitConverter.ToSingle(dataStream, 40);
            WarpSizeY = BitConverter.ToSingle(dataStream, 44);
        }
    }
}
