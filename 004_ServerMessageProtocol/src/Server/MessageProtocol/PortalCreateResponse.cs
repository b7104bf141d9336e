/*
 * Returns a portal creation outcome as 8 bytes, type id 127 then the PortalCreateResponseError
 * value cast to Int32.
 */
namespace Server.MessageProtocol
{
    using MessageProtocolInterface;
    using Server.MessageProtocol.Error;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class PortalCreateResponse : IMessage
    {
        public const int TypeId = 127;
        public PortalCreateResponseError ErrorCode;

        public byte[] GetDataStream()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes(TypeId));
            bytes.AddRange(BitConverter.GetBytes((int)ErrorCode));

            return bytes.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
            // The cast back to the enum does not check that the integer is a defined member.
            ErrorCode = (PortalCreateResponseError)BitConverter.ToInt32(dataStream, 4);
        }
    }
}
