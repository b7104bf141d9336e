/*
 * Carries a chat line with its channel, sender id and sender name. GetDataStream writes the type
 * id, channel and id as 4 bytes each. It then writes the name and the message into zero-padded
 * fixed blocks of 256 and 640 bytes, giving 908 bytes. ParseDataStream decodes the blocks and
 * strips the zero padding.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class ChatMessage : IMessage
    {
        public const int TypeId = 15;

        public int ChannelId;

        public int CharacterId;

        public string CharacterName = String.Empty;
        private const int CharacterNameBytesLength = 256;
        /// <summary>
        /// This buffer is reused on every send. It is cleared before each copy so that bytes from
        /// an earlier, longer name do not remain in the padding.
        /// </summary>
        private byte[] CharacterNameBytes = new byte[CharacterNameBytesLength];

        public string Message = String.Empty;
        private const int MessageBytesLength = 640;
        private byte[] MessageBytes = new byte[MessageBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            ChannelId = BitConverter.ToInt32(dataStream, 4);
            CharacterId = BitConverter.ToInt32(dataStream, 8);
            CharacterName = Encoding.UTF8.GetString(dataStream, 12, CharacterNameBytesLength).Trim('\0');
            // The message block starts right after the name block, at 12 + 256 = 268.
            Message = Encoding.UTF8.GetString(dataStream, 12 + CharacterNameBytesLength, MessageBytesLength).Trim('\0');
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(ChannelId));

            dataStream.AddRange(BitConverter.GetBytes(CharacterId));

            byte[] characterNameBytes = Encoding.UTF8.GetBytes(CharacterName);

            int characterNameBytesLength = characterNameBytes.Length;

            // Names longer than 256 UTF-8 bytes are cut to their first 256 bytes; for example, a
            // 300-byte name sends only bytes 0 to 255.
            if (characterNameBytesLength > CharacterNameBytesLength)
                characterNameBytesLength = CharacterNameBytesLength;

            Array.Clear(CharacterNameBytes, 0, CharacterNameBytes.Length);
            Array.Copy(characterNameBytes, CharacterNameBytes, characterNameBytesLength);
            dataStream.AddRange(CharacterNameBytes);

            byte[] messageBytes = Encoding.UTF8.GetBytes(Message);

            int messageBytesLength = messageBytes.Length;

            // The message gets the same cap, at 640 bytes.
            if (messageBytesLength > MessageBytesLength)
                messageBytesLength = MessageBytesLength;

            Array.Clear(MessageBytes, 0, MessageBytes.Length);
            Array.Copy(messageBytes, MessageBytes, messageBytesLength);
            dataStream.AddRange(MessageBytes);

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
