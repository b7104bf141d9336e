/*
 * Builds a 4-byte message that holds only its type id. ParseDataStream reads nothing because no
 * fields follow the id.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class ServerRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 118;

        public void ParseDataStream(byte[] dataStream)
        { 
            
        }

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
    }
}
