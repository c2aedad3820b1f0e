using System;
using System.Text;
namespace Spot.Common
{
	public class TEA : ITEA
	{
		// magic number is 0x9E3779B9
		private const int SUGAR = unchecked((int)0x9E3779B9);

		// Number of Feistel cipher iterations
		private const int CUPS = 32;

		// magic number is 0xC6EF3720
		private const int UNSUGAR = unchecked(SUGAR * CUPS);

		//  this constructor expects the key to be specified via a String, in ASCII encoding
		//  the encoded content must be at least 16 bytes long
		//  if the key is longer than 16 bytes, it will be truncated
		//  if the key is shorter than 16 bytes, an exception will result
		public TEA(string key) : this(Encoding.ASCII.GetBytes(key))
		{
		}

		/// <summary>
		/// The 128-bit key as four little-endian words, taken from the first 16 key bytes.
		/// </summary>
		private int[] S = new int[4];

		// Constructor checks the length of the key.
		public TEA(byte[] key)
		{
			if (key == null)
			{
				throw new Exception("Invalid key: Key was null");
			}

			if (key.Length < 16)
			{
				throw new Exception("Invalid key: Length was less than 16 bytes");
			}

			// at this point we know that we have at least 16 bytes
			int off = 0;
			for (int i = 0; i < 4; i++)
			{
				// Bytes are combined low byte first: key bytes 01 02 03 04 give 0x04030201.
				S[i] = (key[off++] & 0xff) | ((key[off++] & 0xff) << 8) | ((key[off++] & 0xff) << 16) | ((key[off++] & 0xff) << 24);
			}
		}

		//  Encryption or decryption always uses this fixed-length data block.
		//  Note: The array length must be odd; the first value holds the length.
		//
		//  The array that is passed into this function is used
		//  by the function to carry out the encryption or
		//  decryption; the values in this array after calculation are
		//  the result. The result is not returned as a new array.
		//
		//  The network order (big-endian) is used when interpreting
		//  the sequence of encrypted bytes.

		//-----------------------------------------------------------------

		//  Encipher (encrypt) or decipher (decrypt) a data block.
		//  NOTE: invoked by the public encrypt/decrypt methods.
		//
		//  Returns the (de/en)ciphered data in the array 'buf'

		private void Brew(int[] buf)
		{
			// Slot 0 holds the plaintext length and is left unenciphered; each pair after it is a
			// 64-bit block enciphered in place.
			Assert(buf.Length % 2 == 1);
			for (int off = 1; off < buf.Length; off += 2)
			{
				int i = CUPS;

				int y;
				int z;
				int sum;
				y = buf[off];
				z = buf[off + 1];
				sum = 0;
				while (i-- > 0)
				{
					sum += SUGAR;
					// The arithmetic wraps around, which the cipher depends on; this only holds
					// while the project is not built with overflow checking.
					y += ((z << 4) + S[0] ^ z) + (sum ^ (int)((uint)z >> 5)) + S[1];
					z += ((y << 4) + S[2] ^ y) + (sum ^ (int)((uint)y >> 5)) + S[3];
				}

				buf[off] = y;
				buf[off + 1] = z;
			}
		}

		private void Unbrew(int[] buf)
		{
			Assert(buf.Length % 2 == 1);
			for (int off = 1; off < buf.Length; off += 2)
			{
				int i = CUPS;

				int y;
				int z;
				int sum;
				y = buf[off];
				z = buf[off + 1];
				// Starts from the sum reached after 32 rounds and runs the rounds backwards, so
				// this exactly undoes Brew.
				sum = UNSUGAR;
				while (i-- > 0)
				{
					z -= ((y << 4) + S[2] ^ y) + (sum ^ (int)((uint)y >> 5)) + S[3];
					y -= ((z << 4) + S[0] ^ z) + (sum ^ (int)((uint)z >> 5)) + S[1];
					sum -= SUGAR;
				}

				buf[off] = y;
				buf[off + 1] = z;
			}
		}

		//  Convert an array of bytes into integers, big endian, with 0's padding out the last value.

		private void Pack(byte[] src, int[] dest, int destOffset)
		{
			// Packs 4 bytes per int, most significant first; a partial last int stays zero-padded
			// in its low bytes.
			Assert(destOffset + src.Length / 4 <= dest.Length);
			int srcI = 0;
			int dcount = 24;
			int destI = destOffset;

			dest[destI] = 0;
			while (srcI < src.Length)
			{
				dest[destI] = dest[destI] | ((src[srcI] & 0xff) << dcount);
				if (dcount == 0)
				{
					dcount = 24;
					destI++;
					//  When the source fills the destination exactly, this avoids an IndexOutOfRangeException
					if (destI < dest.Length)
					{
						dest[destI] = 0;
					}
				}
				else
				{
					dcount -= 8;
				}

				srcI++;
			}
		}

		private byte[] Unpack(int[] src, int srcOffset, int destLength)
		{
			// Reads each int from its high byte down; with a destLength below a multiple of 4, the
			// trailing bytes are dropped.
			Assert(destLength <= (src.Length - srcOffset) * 4);
			byte[] dest = new byte[destLength];
			int srcI = srcOffset;
			int count = 0;
			for (int i = 0; i < destLength; i++)
			{
				dest[i] = (byte)(((int)((uint)src[srcI] >> (24 - (8 * count)))) & 0xff);
				count += 1;
				if (count == 4)
				{
					count = 0;
					srcI++;
				}
			}

			return dest;
		}

		//-----------------------------------------------------------------

		public byte[] Encrypt(byte[] clear)
		{
			if (clear == null || clear.Length == 0)
			{
				return new byte[0];
			}

			// Round up to whole 8-byte blocks: 13 bytes give n = 2, so buf holds 5 ints and the
			// output is 20 bytes.
			int n = (clear.Length / 8) + (clear.Length % 8 == 0 ? 0 : 1); // initial size
			int[] buf = new int[(n * 2) + 1]; // plus one for length

			// The real length rides along, openly, in the first 4 output bytes, so Decrypt can
			// drop the padding.
			buf[0] = clear.Length;
			Pack(clear, buf, 1);
			Brew(buf);
			return Unpack(buf, 0, buf.Length * 4);
		}

		public byte[] Encrypt(string clear)
		{
			return Encrypt(Encoding.UTF8.GetBytes(clear));
		}

		//-----------------------------------------------------------------

		public byte[] Decrypt(byte[] crypt)
		{
			if (crypt == null || crypt.Length == 0)
			{
				return new byte[0];
			}

			// Valid ciphertext is an odd number of 4-byte words: one length word plus pairs.
			Assert(crypt.Length % 4 == 0);
			Assert((crypt.Length / 4) % 2 == 1);
			int[] buf = new int[crypt.Length / 4];
			Pack(crypt, buf, 0);
			Unbrew(buf);
			// The recovered length from slot 0 trims the zero padding; a wrong key still yields
			// some length, which may throw.
			return Unpack(buf, 1, buf[0]);
		}

		//-----------------------------------------------------------------

		public static string ByteArrayToString(byte[] ba)
		{
			StringBuilder hex = new StringBuilder(ba.Length * 2);
			foreach (byte b in ba)
			{
				hex.AppendFormat("{0:x2}", b);
			}

			return hex.ToString();
		}

		private void Assert(bool toAssertOrThrow)
		{
			if (!toAssertOrThrow)
			{
				throw new Exception("Error!");
			}
		}

		/// <summary>
		/// Round-trip self check; throws if decrypting does not give back the original text.
		/// </summary>
		public static void Test()
		{
			TEA tea = new TEA(Encoding.UTF8.GetBytes("And is there honey still for tea?"));
			string test = "Now rise, and show your strength. Be eloquent, and deep, and tender; see, with a clear eye, into Nature, and into " + "life:  spread your white wings of quivering thought, and soar, a god-like spirit, over the whirling world beneath you, up through long lanes of flaming stars to the gates of eternity!";
			byte[] initial = Encoding.UTF8.GetBytes(test);

			byte[] encoded = tea.Encrypt(initial);
			byte[] decoded = tea.Decrypt(encoded);

			if (!Encoding.UTF8.GetString(decoded).Equals(test))
			{
				throw new Exception("Fail");
			}

		}
	}
}
