/*
 * Carries the appearance choices and the name for a new character as a 272-byte message with type
 * id 23: three ints at offsets 4, 8 and 12, then a fixed 256-byte name field. GetDataStream pads
 * or cuts the UTF-8 name to that width. ParseDataStream decodes the whole field and strips the
 * zero padding.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterCreateRequest : IMessage
    {
        public const int TypeId = 23;
        public int CharacterBody;
        public int CharacterHair;
        public int CharacterEyes;
        public string CharacterName = string.Empty;
        const int CharacterNameBytesLength = 256;

        /// <summary>
        /// A scratch buffer reused by each GetDataStream call. AddRange copies its contents into
        /// the list, so clearing it later does not change arrays already returned.
        /// </summary>
        byte[] CharacterNameBytes = new byte[CharacterNameBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            CharacterBody = BitConverter.ToInt32(dataStream, 4);
            CharacterHair = BitConverter.ToInt32(dataStream, 8);
            CharacterEyes = BitConverter.ToInt32(dataStream, 12);
            CharacterName = Encoding.UTF8.GetString(dataStream, 16, CharacterNameBytesLength).Trim('\0');
        }

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterBody));
            AuxList.AddRange(BitConverter.GetBytes(CharacterHair));
            AuxList.AddRange(BitConverter.GetBytes(CharacterEyes));

            byte[] CharacterNameAux = Encoding.UTF8.GetBytes(CharacterName);
            int BytesToCopy = CharacterNameAux.Length;

            if (BytesToCopy > CharacterNameBytesLength)
                BytesToCopy = CharacterNameBytesLength;

            // Clearing first zero-fills the tail. For a name such as Ann, the field holds 3 name
            // bytes plus 253 zeros, and ParseDataStream's Trim('\0') removes the zeros.
            Array.Clear(CharacterNameBytes, 0, CharacterNameBytes.Length);
            Array.Copy(CharacterNameAux, CharacterNameBytes, BytesToCopy);

            AuxList.AddRange(CharacterNameBytes);

            return AuxList.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
