/*
 * Wraps another message's bytes for forwarding: a 44-byte header of type id 103, a transmitter id
 * and a GUID written as 36 UTF-8 characters, then up to 980 bytes of sub stream, so a built stream
 * never exceeds 1024 bytes.
 */
using MessageProtocolInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class MessageRoute : IMessage
    {
        public const int TypeId = 103;
        public int TransmitterId;
        public Guid MessageId;
        public Byte[] SubDataStream;
        /// <summary>
        /// 1024 minus 4, 4 and 36 header bytes gives 980.
        /// </summary>
        int SubDataStreamMaxLength = 1024 - 4 - 4 - 36;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();
            int length = SubDataStream.Length;
            // A 1500-byte sub stream is cut to its first 980 bytes; a 100-byte one is copied
            // whole, giving 144 bytes. SubDataStream must be set first.
            if (length > SubDataStreamMaxLength)
                length = SubDataStreamMaxLength;

            Byte[] bytes = new Byte[length];
            Array.Copy(SubDataStream, bytes, length);

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(TransmitterId));
            dataStream.AddRange(Encoding.UTF8.GetBytes(MessageId.ToString()));
            dataStream.AddRange(bytes);

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            TransmitterId = BitConverter.ToInt32(dataStream, 4);
            MessageId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 8, 36)));
            SubDataStream = new Byte[SubDataStreamMaxLength];
            // Always copies 980 bytes from offset 44, so the input must be at least 1024 bytes or
            // Array.Copy throws.
            Array.Copy(dataStream, 44, SubDataStream, 0, SubDataStreamMaxLength);
        }
    }
}
