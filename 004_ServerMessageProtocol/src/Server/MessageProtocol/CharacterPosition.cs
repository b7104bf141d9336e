/*
 * Packs a character's channel, X and Y float position, view direction and id into a fixed 24-byte
 * message and reads it back. GetDataStream writes the type id first, then each field as 4 bytes in
 * the machine's byte order. ParseDataStream skips those first 4 bytes and reads the fields at the
 * matching offsets.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class CharacterPosition : IMessage
    {
        public const int TypeId = 1;

        public int ChannelId;

        public float X;
        public float Y;

        public int ViewDirection;

        public int CharacterId;

        public void ParseDataStream(byte[] dataStream)
        {
            // Offsets follow the write order: 4 channel, 8 X, 12 Y, 16 view direction, 20
            // character id.
            ChannelId = BitConverter.ToInt32(dataStream, 4);
            X = BitConverter.ToSingle(dataStream, 8);
            Y = BitConverter.ToSingle(dataStream, 12);
            ViewDirection = BitConverter.ToInt32(dataStream, 16);
            CharacterId = BitConverter.ToInt32(dataStream, 20);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(ChannelId));
            dataStream.AddRange(BitConverter.GetBytes(X));
            dataStream.AddRange(BitConverter.GetBytes(Y));
            dataStream.AddRange(BitConverter.GetBytes(ViewDirection));
            dataStream.AddRange(BitConverter.GetBytes(CharacterId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
