/*
 * Describes a portal by its id, a character id, a channel id, its X and Y, the target channel,
 * channel type and reference ids, target coordinates and a Type value. Every field is a 4-byte
 * integer, twelve in all with the type id, giving a 48-byte frame. ParseDataStream reads them at
 * offsets 4 through 44 in the same order that GetDataStream writes them.
 */
using Server.MessageProtocol.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Server.MessageProtocol
{
    public class PortalDataResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 129;

        public int PortalId;
        public int CharacterId;
        public int ChannelId;
        public int X;
        public int Y;
        public int TargetChannelId;
        public int TargetChannelTypeId;
        public int TargetChannelReferenceId;
        public int TargetX;
        public int TargetY;
        public PortalDataResponseType Type;

        public byte[] GetDataStream()
        {
            var dataStream = new List<byte>();
            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(PortalId));
            dataStream.AddRange(BitConverter.GetBytes(CharacterId));
            dataStream.AddRange(BitConverter.GetBytes(ChannelId));
            dataStream.AddRange(BitConverter.GetBytes(X));
            dataStream.AddRange(BitConverter.GetBytes(Y));
            dataStream.AddRange(BitConverter.GetBytes(TargetChannelId));
            dataStream.AddRange(BitConverter.GetBytes(TargetChannelTypeId));
            dataStream.AddRange(BitConverter.GetBytes(TargetChannelReferenceId));
            dataStream.AddRange(BitConverter.GetBytes(TargetX));
            dataStream.AddRange(BitConverter.GetBytes(TargetY));
            // Casting to int selects the 4-byte overload of GetBytes, so the enum takes bytes
            // 44..47 like every other field.
            dataStream.AddRange(BitConverter.GetBytes((int)Type));
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            PortalId = BitConverter.ToInt32(dataStream, 4);
            CharacterId = BitConverter.ToInt32(dataStream, 8);
            ChannelId = BitConverter.ToInt32(dataStream, 12);
            X = BitConverter.ToInt32(dataStream, 16);
            Y = BitConverter.ToInt32(dataStream, 20);
            TargetChannelId = BitConverter.ToInt32(dataStream, 24);
            TargetChannelTypeId = BitConverter.ToInt32(dataStream, 28);
            TargetChannelReferenceId = BitConverter.ToInt32(dataStream, 32);
            TargetX = BitConverter.ToInt32(dataStream, 36);
            TargetY = BitConverter.ToInt32(dataStream, 40);
            // The int is cast back without checking, so a value not defined in
            // PortalDataResponseType still becomes a Type value, and input shorter than 48 bytes
            // makes ToInt32 throw.
            Type = (PortalDataResponseType)BitConverter.ToInt32(dataStream, 44);
        }
    }
}
