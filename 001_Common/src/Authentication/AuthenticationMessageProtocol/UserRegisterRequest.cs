/*
 * Carries a username, password hash text, email and terms-accepted flag in a 770-byte frame. After
 * the 4-byte type id come three 255-byte zero-padded UTF-8 fields at offsets 4, 259 and 514, then
 * one flag byte at 769. GetDataStream appends the parts in this order and ParseDataStream reads
 * them at the same offsets.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Authentication.AuthenticationMessageProtocol
{
    public class UserRegisterRequest : MessageProtocolInterface.IMessage
    {
        public const int TypeId = 138;

        public string Username = string.Empty;
        public string PasswordMd5Hash = string.Empty;
        public string Email = string.Empty;
        public bool TermsAndConditionsAccepted = false;

        private const int UsernameBytesLength = 255;
        private const int PasswordBytesLength = 255;
        private const int EmailBytesLength = 255;

        /// <summary>
        /// Reused padded buffers, cleared before each fill so that an earlier, longer value leaves
        /// no bytes behind.
        /// </summary>
        byte[] UsernameBytes = new byte[UsernameBytesLength];
        byte[] PasswordBytes = new byte[PasswordBytesLength];
        byte[] EmailBytes = new byte[EmailBytesLength];

        public void ParseDataStream(byte[] dataStream)
        {
            // Each read takes a full 255-byte field and trims the zero padding. A stream shorter
            // than 770 bytes throws.
            Username = Encoding.UTF8.GetString(dataStream, 4, UsernameBytesLength).Trim('\0');
            PasswordMd5Hash = Encoding.UTF8.GetString(dataStream, 4 + UsernameBytesLength, PasswordBytesLength).Trim('\0');
            Email = Encoding.UTF8.GetString(dataStream, 4 + UsernameBytesLength + PasswordBytesLength, EmailBytesLength).Trim('\0');
            // The flag is at 4 + 3 × 255 = 769, and any nonzero byte reads as true.
            TermsAndConditionsAccepted = BitConverter.ToBoolean(dataStream, 4 + UsernameBytesLength + PasswordBytesLength + EmailBytesLength);
        }

        public byte[] GetDataStream()
        {
            List<byte> dataStream = new List<byte>();

            dataStream.AddRange(BitConverter.GetBytes(TypeId));

            byte[] textBytes = Encoding.UTF8.GetBytes(Username);
            int copylength = textBytes.Length;
            // An over-long value is cut to its first 255 UTF-8 bytes.
            if (copylength > UsernameBytesLength)
                copylength = UsernameBytesLength;
            Array.Clear(UsernameBytes, 0, UsernameBytes.Length);
            Array.Copy(textBytes, UsernameBytes, copylength);
            dataStream.AddRange(UsernameBytes);

            textBytes = Encoding.UTF8.GetBytes(PasswordMd5Hash);
            copylength = textBytes.Length;
            if (copylength > PasswordBytesLength)
                copylength = PasswordBytesLength;
            Array.Clear(PasswordBytes, 0, PasswordBytes.Length);
            Array.Copy(textBytes, PasswordBytes, copylength);
            dataStream.AddRange(PasswordBytes);

            textBytes = Encoding.UTF8.GetBytes(Email);
            copylength = textBytes.Length;
            if (copylength > EmailBytesLength)
                copylength = EmailBytesLength;
            Array.Clear(EmailBytes, 0, EmailBytes.Length);
            Array.Copy(textBytes, EmailBytes, copylength);
            dataStream.AddRange(EmailBytes);

            // One byte, 1 for true and 0 for false.
            dataStream.AddRange(BitConverter.GetBytes(TermsAndConditionsAccepted));
            
            return dataStream.ToArray();
        }

        public int GetTypeId()
        {
            return TypeId;
        }
    }
}
