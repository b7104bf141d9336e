/*
 * Reports the result of removing equipment from a slot as a 13-byte message: the type id, the
 * slot, an error code and a one-byte success flag.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class EquipmentRemoveResponse : IMessage
    {
        public const int TypeId = 76;

        public int Slot;
        public int ErrorCode;
        public bool Success;

        public void ParseDataStream(byte[] dataStream)
        {
            Slot = BitConverter.ToInt32(dataStream, 4);
            ErrorCode = BitConverter.ToInt32(dataStream, 8);
            // BitConverter writes a bool as one byte, so Success is the last byte, at offset 12
            // after three 4-byte integers.
            Success = BitConverter.ToBoolean(dataStream, 12);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(Slot));
            dataStream.AddRange(BitConverter.GetBytes(ErrorCode));
            dataStream.AddRange(BitConverter.GetBytes(Success));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
