using System.Text;

namespace MessageProtocolInterface
{
    // A text in a field of a fixed number of bytes, as the parsers read it back (UTF-8, trimmed):
    // padded with spaces on the left; of a longer text, the whole characters that fit.
    public static class FixedLengthText
    {
        public static byte[] GetBytes(string text, int length)
        {
            // Drops characters from the end until the encoding fits; an empty text always fits.
            while (Encoding.UTF8.GetByteCount(text) > length)
            {
                text = text.Substring(0, text.Length - 1);
            }

            // Example: "é" is 2 bytes and 1 char; with length 4 it pads to 3 chars, giving exactly
            // 4 bytes.
            return Encoding.UTF8.GetBytes(text.PadLeft(length - Encoding.UTF8.GetByteCount(text) + text.Length, ' '));
        }
    }
}
