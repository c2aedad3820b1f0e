/*
 * Declares byte-array encryption from bytes or a string, and decryption back to bytes.
 */
namespace Spot.Common
{
    public interface ITEA
    {
        byte[] Encrypt(byte[] clear);
        byte[] Encrypt(string clear);
        byte[] Decrypt(byte[] crypt);
    }
}
