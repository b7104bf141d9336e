/*
 * Returns the MD5 hash of a string as 32 uppercase hexadecimal characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace Game
{
    public static class MD5
    {
        public static string CreateMD5(string input)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // ASCII encoding turns each non-ASCII character into '?', so strings that differ
                // only in those characters hash the same.
                var inputBytes = Encoding.ASCII.GetBytes(input);
                var hashBytes = md5.ComputeHash(inputBytes);

                var sb = new StringBuilder();

                for(var i = 0; i < hashBytes.Length; i ++)
                {
                    // "X2" writes two uppercase hex digits per byte, so 16 hash bytes give 32
                    // characters.
                    sb.Append(hashBytes[i].ToString("X2"));
                }
                
                return sb.ToString();
            }
        }
    }
}
