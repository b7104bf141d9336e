/*
 * Encodes a portal creation request as 32 bytes: the type id followed by seven Int32 values,
 * ChannelId, X, Y, TargetX, TargetY, Type and Visibility. ParseDataStream reads them at offsets 4
 * to 28 in the same order, so the two methods must change together.
 */
namespace Server.MessageProtocol
{
    using MessageProtocolInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class PortalCreateRequest : IMessage
    {
        public const int TypeId = 126;
        public int ChannelId = 0;
        public int X = 0;
        public int Y = 0;
        public int TargetX = 0;
        public int TargetY = 0;
        /// <summary>
        /// Distinct from TypeId: this is a payload field at offset 24, while TypeId is the fixed
        /// message type at offset 0.
        /// </summary>
        public int Type = 0;
        public int Visibility = 0;

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(ChannelId));
            bytes.AddRange(BitConverter.GetBytes(X));
            bytes.AddRange(BitConverter.GetBytes(Y));
            bytes.AddRange(BitConverter.GetBytes(TargetX));
            bytes.AddRange(BitConverter.GetBytes(TargetY));
            bytes.AddRange(BitConverter.GetBytes(Type));
            bytes.AddRange(BitConverter.GetBytes(Visibility));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            ChannelId = BitConverter.ToInt32(dataStream, 4);
            X = BitConverter.ToInt32(dataStream, 8);
            Y = BitConverter.ToInt32(dataStream, 12);
            TargetX = BitConverter.ToInt32(dataStream, 16);
            TargetY = BitConverter.ToInt32(dataStream, 20);
            Type = BitConverter.ToInt32(dataStream, 24);
            // Visibility ends at byte 31, so the message must be at least 32 bytes; the leading
            // type id is skipped unchecked.
            Visibility = BitConverter.ToInt32(dataStream, 28);
        }
    }
}
