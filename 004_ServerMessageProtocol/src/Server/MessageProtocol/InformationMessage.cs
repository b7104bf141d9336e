/*
 * Sends a single information code as an 8-byte message: type id 67, then the MessageId enum as a
 * 4-byte integer.
 */
using MessageProtocolInterface;

using Server.MessageProtocol.Data;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class InformationMessage : IMessage
    {
        public const int TypeId = 67;

        public InformationMessageMessageId MessageId;

        public void ParseDataStream(byte[] dataStream)
        {
            // Any int is cast to the enum without a range check, so an unknown code is kept as its
            // number.
            MessageId = (InformationMessageMessageId)BitConverter.ToInt32(dataStream, 4);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes((int)MessageId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
