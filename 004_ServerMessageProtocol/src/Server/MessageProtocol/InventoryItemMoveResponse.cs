/*
 * Reports the outcome of an inventory move with the entry id, a success flag and an error code, 13
 * bytes in all.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class InventoryItemMoveResponse : IMessage
    {
        public const int TypeId = 74;

        public int CharacterInventoryId;
        public bool Success;
        public int ErrorCode;

        public void ParseDataStream(byte[] dataStream)
        {
            CharacterInventoryId = BitConverter.ToInt32(dataStream, 4);
            Success = BitConverter.ToBoolean(dataStream, 8);
            // Success occupies only one byte at offset 8, so ErrorCode begins at 9 rather than 12;
            // this follows from Success being written before ErrorCode.
            ErrorCode = BitConverter.ToInt32(dataStream, 9);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(CharacterInventoryId));
            dataStream.AddRange(BitConverter.GetBytes(Success));
            dataStream.AddRange(BitConverter.GetBytes(ErrorCode));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
