/*
 * Serializes a move command as 24 bytes: the type id, three Int32 channel values, and the target X
 * and Y as 4-byte floats. ParseDataStream reads them back at offsets 4 to 20 in the write order,
 * using ToSingle for the coordinates.
 */
namespace Server.MessageProtocol
{
    using MessageProtocolInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Moves the character in a channel to the given position.
    /// </summary>
    public class CharacterMoveToPosition : IMessage
    {
        public const int TypeId = 109;
        public int ChannelId = 0;
        public int ChannelTypeId = 0;
        public int ChannelReferenceId = 0;
        /// <summary>
        /// Sent as 4-byte floats, so fractional positions survive; the writer and the reader both
        /// use the Single overloads.
        /// </summary>
        public float X = 0;
        public float Y = 0;

        public void ParseDataStream(byte[] dataStream)
        {
            this.ChannelId = BitConverter.ToInt32(dataStream, 4);
            this.ChannelTypeId = BitConverter.ToInt32(dataStream, 8);
            this.ChannelReferenceId = BitConverter.ToInt32(dataStream, 12);
            this.X = BitConverter.ToSingle(dataStream, 16);
            // The Y value ends at byte 23, so the array must hold at least 24 bytes.
            this.Y = BitConverter.ToSingle(dataStream, 20);
        }

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes(this.ChannelId));
            bytes.AddRange(BitConverter.GetBytes(this.ChannelTypeId));
            bytes.AddRange(BitConverter.GetBytes(this.ChannelReferenceId));
            bytes.AddRange(BitConverter.GetBytes(this.X));
            bytes.AddRange(BitConverter.GetBytes(this.Y));
            
            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
