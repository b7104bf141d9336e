/*
 * Describes one character for selection: a count, the character's id, a 24-byte name, a channel,
 * seven skin values and a transmission Guid. GetDataStream lays these out in a fixed 104-byte
 * message after the 4-byte type id. ParseDataStream reads the same offsets back, so both methods
 * must change together.
 */
using MessageProtocolInterface;

using System;
using System.Collections.Generic;
using System.Text;

namespace Server.MessageProtocol
{
    public class CharacterSelectionInformationResponse : IMessage
    {
        public const int TypeId = 4;

        public int CharacterCount;

        public int CharacterId;
        public string CharacterName = String.Empty;
        public int CharacterChannelId;

        public int SkinEyes;
        public int SkinHead;
        public int SkinHair;
        public int SkinBody;
        public int SkinTorso;
        public int SkinLegs;
        public int SkinFeet;

        public Guid TransmissionId;

        public void ParseDataStream(byte[] dataStream)
        {
            CharacterCount = BitConverter.ToInt32(dataStream, 4);

            CharacterId = BitConverter.ToInt32(dataStream, 8);
            // The name occupies bytes 12 to 35, as written by FixedLengthText.GetBytes with length
            // 24; Trim removes whitespace around the decoded text.
            CharacterName = new string(Encoding.UTF8.GetChars(dataStream, 12, 24)).Trim();
            CharacterChannelId = BitConverter.ToInt32(dataStream, 36);

            // Skin values sit in 4-byte steps from offset 40 to offset 64.
            SkinEyes = BitConverter.ToInt32(dataStream, 40);
            SkinHead = BitConverter.ToInt32(dataStream, 44);
            SkinHair = BitConverter.ToInt32(dataStream, 48);
            SkinBody = BitConverter.ToInt32(dataStream, 52);
            SkinTorso = BitConverter.ToInt32(dataStream, 56);
            SkinLegs = BitConverter.ToInt32(dataStream, 60);
            SkinFeet = BitConverter.ToInt32(dataStream, 64);

            // The Guid is read as its 36-character text form from bytes 68 to 103.
            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 68, 36)));
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            dataStream.AddRange(BitConverter.GetBytes(CharacterCount));

            dataStream.AddRange(BitConverter.GetBytes(CharacterId));
            dataStream.AddRange(FixedLengthText.GetBytes(CharacterName, 24));
            dataStream.AddRange(BitConverter.GetBytes(CharacterChannelId));

            dataStream.AddRange(BitConverter.GetBytes(SkinEyes));
            dataStream.AddRange(BitConverter.GetBytes(SkinHead));
            dataStream.AddRange(BitConverter.GetBytes(SkinHair));
            dataStream.AddRange(BitConverter.GetBytes(SkinBody));
            dataStream.AddRange(BitConverter.GetBytes(SkinTorso));
            dataStream.AddRange(BitConverter.GetBytes(SkinLegs));
            dataStream.AddRange(BitConverter.GetBytes(SkinFeet));

            // Guid.ToString uses the hyphenated 36-character format. As ASCII this is 36 UTF-8
            // bytes, which matches the 36 bytes read back at offset 68.
            dataStream.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));

            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
