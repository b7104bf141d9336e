/*
 * Names an equipment slot to remove in an 8-byte message: type id 75, then the slot as a 4-byte
 * integer read back from offset 4.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class EquipmentRemoveRequest : IMessage
    {
        public const int TypeId = 75;

        public int Slot;

        public void ParseDataStream(byte[] dataStream)
        {
            // Offset 4 skips the type id that GetDataStream writes first.
            Slot = BitConverter.ToInt32(dataStream, 4);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(Slot));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
