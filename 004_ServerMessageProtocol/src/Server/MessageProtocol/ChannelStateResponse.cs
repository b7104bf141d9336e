/*
 * Carries one piece of a channel's state. A 16-byte header holds the type id, ChannelId,
 * ChannelStateIndex and ChannelStateCount, and up to 1008 payload bytes follow, so a message is at
 * most 1024 bytes. Both directions clamp the payload to SubDataStreamMaxLength.
 */
namespace Server.MessageProtocol
{
    using MessageProtocolInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Response to a ChannelStateRequest. Since the message can have multiple streams, the server is
    /// expected to split the data up into multiple ChannelStateResponse messages.
    /// </summary>
    public class ChannelStateResponse : IMessage
    {
        public const int TypeId = 111;
        public int ChannelId = 0;
        public int ChannelStateIndex;
        public int ChannelStateCount;
        public byte[] SubDataStream;
        public const int SubDataStreamMaxLength = 1008;

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            // SubDataStream must be set before calling. A longer array is cut to its first 1008
            // bytes: for example, 1500 bytes of state send only 1008, and the remaining 492 are
            // dropped here.
            int arrayLength = SubDataStream.Length;
            if (arrayLength > SubDataStreamMaxLength)
                arrayLength = SubDataStreamMaxLength;

            byte[] dataArray = new byte[arrayLength];
            Array.Copy(SubDataStream, dataArray, arrayLength);

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(ChannelId));
            bytes.AddRange(BitConverter.GetBytes(ChannelStateIndex));
            bytes.AddRange(BitConverter.GetBytes(ChannelStateCount));
            bytes.AddRange(dataArray);

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            ChannelId = BitConverter.ToInt32(dataStream, 4);
            ChannelStateIndex = BitConverter.ToInt32(dataStream, 8);
            ChannelStateCount = BitConverter.ToInt32(dataStream, 12);

            // Everything after the header is payload. ToInt32 at offset 12 already needs 16 bytes,
            // so this is never negative, and an exactly 16-byte message yields an empty
            // SubDataStream.
            int dataLength = dataStream.Length - 16;
            if (dataLength > SubDataStreamMaxLength)
                dataLength = SubDataStreamMaxLength;

            SubDataStream = new byte[dataLength];
            Array.Copy(dataStream, 16, SubDataStream, 0, dataLength);
        }
    }
}
