/*
 * Fallback for type ids the factory does not know: it serializes to a 4-byte type id of 0 and
 * ignores any bytes given to ParseDataStream. With no access modifier, the class is internal to
 * its assembly.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    class UnkownMessage : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 0;

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }

        public void ParseDataStream(byte[] dataStream)
        {
        }
    }
}
