/*
 * Serializes a character's identity, position, facing, channel, selected action slot and seven
 * appearance values into an 84-byte message with type id 7. GetDataStream writes the fields in
 * declaration order and places the name in a 24-byte block from FixedLengthText. ParseDataStream
 * reads each field back from a fixed offset, so any change in field order or width must be made in
 * both methods.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    public class CharacterDataResponse : IMessage
    {
        public const int TypeId = 7;

        public int CharacterId;
        public int UserId;

        public string CharacterName = string.Empty;
        public float CharacterX;
        public float CharacterY;

        public int CharacterViewDirection;
        public int CharacterChannelId;

        public int CharacterActionSelectedSlot;

        public int SkinEyes;
        public int SkinHead;
        public int SkinHair;
        public int SkinBody;
        public int SkinTorso;
        public int SkinLegs;
        public int SkinFeet;

        public Byte[] GetDataStream()
        {
            List<Byte> AuxList = new List<Byte>();

            AuxList.AddRange(BitConverter.GetBytes(TypeId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterId));
            AuxList.AddRange(BitConverter.GetBytes(UserId));
            // ParseDataStream expects exactly 24 name bytes here, because it reads the position
            // floats from offset 36, which is 12 plus 24.
            AuxList.AddRange(FixedLengthText.GetBytes(CharacterName, 24));
            AuxList.AddRange(BitConverter.GetBytes(CharacterX));
            AuxList.AddRange(BitConverter.GetBytes(CharacterY));
            AuxList.AddRange(BitConverter.GetBytes(CharacterViewDirection));
            AuxList.AddRange(BitConverter.GetBytes(CharacterChannelId));
            AuxList.AddRange(BitConverter.GetBytes(CharacterActionSelectedSlot));
            AuxList.AddRange(BitConverter.GetBytes(SkinEyes));
            AuxList.AddRange(BitConverter.GetBytes(SkinHead));
            AuxList.AddRange(BitConverter.GetBytes(SkinHair));
            AuxList.AddRange(BitConverter.GetBytes(SkinBody));
            AuxList.AddRange(BitConverter.GetBytes(SkinTorso));
            AuxList.AddRange(BitConverter.GetBytes(SkinLegs));
            AuxList.AddRange(BitConverter.GetBytes(SkinFeet));

            return AuxList.ToArray();
        }

        public void ParseDataStream(byte[] dataStream)
        {
            CharacterId = BitConverter.ToInt32(dataStream, 4);
            UserId = BitConverter.ToInt32(dataStream, 8);
            // The name is decoded from bytes 12 to 35, and Trim() removes only surrounding white
            // space. A zero byte is not white space, so any zero padding stays in the string.
            CharacterName = new string(Encoding.UTF8.GetChars(dataStream, 12, 24)).Trim();
            CharacterX = BitConverter.ToSingle(dataStream, 36);
            CharacterY = BitConverter.ToSingle(dataStream, 40);
            CharacterViewDirection = BitConverter.ToInt32(dataStream, 44);
            CharacterChannelId = BitConverter.ToInt32(dataStream, 48);
            CharacterActionSelectedSlot = BitConverter.ToInt32(dataStream, 52);
            // The seven appearance ints follow in 4-byte steps from offset 56, so SkinFeet ends at
            // byte 83 and the message is 84 bytes long.
            SkinEyes = BitConverter.ToInt32(dataStream, 56);
            SkinHead = BitConverter.ToInt32(dataStream, 60);
            SkinHair = BitConverter.ToInt32(dataStream, 64);
            SkinBody = BitConverter.ToInt32(dataStream, 68);
            SkinTorso = BitConverter.ToInt32(dataStream, 72);
            SkinLegs = BitConverter.ToInt32(dataStream, 76);
            SkinFeet = BitConverter.ToInt32(dataStream, 80);
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
