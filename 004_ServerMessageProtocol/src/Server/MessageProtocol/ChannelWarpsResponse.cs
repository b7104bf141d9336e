/*
 * Serializes one warp record as a fixed 88-byte message with type id 44: a source position, a
 * target channel and position, and a float size. GetDataStream writes the type id and then each
 * field in declaration order. ParseDataStream reads them back from hard-coded offsets starting at
 * 4, so adding or reordering a field means updating both methods.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class ChannelWarpsResponse : IMessage
    {
        public const int TypeId = 44;
        public int WarpsCount;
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
        /// The two sizes are the only floats in the message. They are written and read as 4-byte
        /// singles, so they keep the same 4-byte stride as the ints.
        /// </summary>
        public float WarpSizeX;
        public float WarpSizeY;
        public Guid TransmissionId;

        public Byte[] GetDataStream()
        {
            List<byte> AuxList = new List<byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(WarpsCount));
            AuxList.AddRange(BitConverter.GetBytes(WarpId));
            AuxList.AddRange(BitConverter.GetBytes(ChannelId));
            AuxList.AddRange(BitConverter.GetBytes(WarpX));
            AuxList.AddRange(BitConverter.GetBytes(WarpY));
            AuxList.AddRange(BitConverter.GetBytes(WarpTargetChannelId));
            AuxList.AddRange(BitConverter.GetBytes(WarpTargetChannelTypeId));
            AuxList.AddRange(BitConverter.GetBytes(WarpTargetChannelReferenceId));
            AuxList.AddRange(BitConverter.GetBytes(WarpTargetX));
            AuxList.AddRange(BitConverter.GetBytes(WarpTargetY));
            AuxList.AddRange(BitConverter.GetBytes(WarpSizeX));
            AuxList.AddRange(BitConverter.GetBytes(WarpSizeY));
            // The identifier is appended as its 36-character text and fills bytes 52 to 87.
            AuxList.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            WarpsCount = BitConverter.ToInt32(dataStream, 4);
            WarpId = BitConverter.ToInt32(dataStream, 8);
            ChannelId = BitConverter.ToInt32(dataStream, 12);
            WarpX = BitConverter.ToInt32(dataStream, 16);
            WarpY = BitConverter.ToInt32(dataStream, 20);
            WarpTargetChannelId = BitConverter.ToInt32(dataStream, 24);
            WarpTargetChannelTypeId = BitConverter.ToInt32(dataStream, 28);
            WarpTargetChannelReferenceId = BitConverter.ToInt32(dataStream, 32);
            WarpTargetX = BitConverter.ToInt32(dataStream, 36);
            WarpTargetY = BitConverter.ToInt32(dataStream, 40);
            WarpSizeX = BitConverter.ToSingle(dataStream, 44);
            WarpSizeY = BitConverter.ToSingle(dataStream, 48);

            // Offset 52 is 13 fields of 4 bytes each. Encoding.UTF8.GetChars needs all 36 bytes to
            // be present, and the Guid constructor throws a FormatException if the text is not a
            // valid identifier.
            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 52, 36)));
        }
    }
}
