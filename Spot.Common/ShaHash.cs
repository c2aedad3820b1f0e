/*
 * Hashes a string to an uppercase hex digest. GetSha256Hash creates and disposes its own SHA-256
 * provider, while GetShaHash accepts any HashAlgorithm and leaves that object's lifetime to the
 * caller.
 */
using System.Security.Cryptography;
using System.Text;

namespace Spot.Common
{
    public class ShaHash
    {
        public static string GetSha256Hash(string textToHash)
        {
            using (var shaProvider = new SHA256CryptoServiceProvider())
            {
                return GetShaHash(textToHash, shaProvider);
            }
        }

        public static string GetShaHash(string textToHash, HashAlgorithm shaProvider)
        {
            // UnicodeEncoding is UTF-16 little-endian, so this digest differs from one computed
            // over the UTF-8 bytes of the same text.
            UnicodeEncoding byteConverter = new UnicodeEncoding();
            byte[] value = byteConverter.GetBytes(textToHash);
            return GetStringFromHash(shaProvider.ComputeHash(value));
        }

        private static string GetStringFromHash(byte[] hash)
        {
            StringBuilder result = new StringBuilder();
            for (var elt = 0; elt < hash.Length; elt++)
            {
                // "X2" gives two uppercase hex digits per byte, so a SHA-256 result is 64
                // characters long.
                result.Append(hash[elt].ToString("X2"));
            }
            return result.ToString();
        }
    }
}
