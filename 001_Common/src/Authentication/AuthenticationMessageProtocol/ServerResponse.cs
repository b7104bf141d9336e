/*
 * Carries a count, port, IP address, name, region, transmission id and population in a 139-byte
 * frame. After the 4-byte type id come the count at 4, the port at 8 and a 39-character address at
 * 12. A 24-byte name sits at 51 and a 24-byte region at 75. A 36-character GUID follows at 99 and
 * the population at 135.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class ServerResponse : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 119;

        public int Count;
        public int Port;
        public string IpAddress = string.Empty;
        public Guid TransmissionId;
        public string Name = string.Empty;
        public string Region = string.Empty;
        public int Population;

        public void ParseDataStream(byte[] dataStream)
        {
            Count = BitConverter.ToInt32(dataStream, 4);
            Port =  BitConverter.ToInt32(dataStream, 8);
            // Trim removes the leading spaces that PadLeft added when the address was written.
            IpAddress = new string(Encoding.UTF8.GetChars(dataStream, 12, 39)).Trim();
            Name = new string(Encoding.UTF8.GetChars(dataStream, 12 + 39, 24)).Trim();
            Region = new string(Encoding.UTF8.GetChars(dataStream, 12 + 39 + 24, 24)).Trim();
            // new Guid parses the 36 characters back and throws FormatException if they are not a
            // valid GUID string.
            TransmissionId = new Guid(new string(Encoding.UTF8.GetChars(dataStream, 12 + 39 + 24 + 24, 36)));
            Population = BitConverter.ToInt32(dataStream, 12 + 39 + 24 + 24 + 36);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));
            dataStream.AddRange(BitConverter.GetBytes(Count));
            dataStream.AddRange(BitConverter.GetBytes(Port));
            // The address is left-padded with spaces to 39 characters, and only the first 39
            // characters are encoded.
            dataStream.AddRange(Encoding.UTF8.GetBytes(IpAddress.PadLeft(39, ' ').ToCharArray(), 0, 39));
            dataStream.AddRange(MessageProtocolInterface.FixedLengthText.GetBytes(Name, 24));
            dataStream.AddRange(MessageProtocolInterface.FixedLengthText.GetBytes(Region, 24));
            // Default Guid formatting gives 36 characters, 32 hex digits and 4 hyphens, which
            // matches the fixed read length.
            dataStream.AddRange(Encoding.UTF8.GetBytes(TransmissionId.ToString()));
            dataStream.AddRange(BitConverter.GetBytes(Population));


            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
