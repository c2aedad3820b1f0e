/*
 * Asks an NTP server over UDP port 123 for the current UTC time, taking the host from
 * SPOT_NTP_HOST when that variable is set. It sends one 48-byte request, waits up to three seconds
 * for the reply, and converts the transmit timestamp into a DateTime.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Spot.Common
{
	public class NetworkTime : INetworkTime
	{
		public DateTime GetNetworkUtcTime()
		{
			byte[] ntpData = new byte[48];
			ntpData[0] = 0x1B;
			IPAddress address = Dns.GetHostEntry(Environment.GetEnvironmentVariable("SPOT_NTP_HOST") ?? "time.windows.com").AddressList[0];
			IPEndPoint ipEndPoint = new IPEndPoint(address, 123);

			using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
			{
				s.Connect(ipEndPoint);
				s.ReceiveTimeout = 3000;
				s.Send(ntpData);
				s.Receive(ntpData);
				s.Close();
			}

			// Bytes 40 to 47 hold the transmit timestamp: whole seconds since 1900, then a 32-bit
			// fraction. For example, a fraction of 0x80000000 adds 500 ms.
			ulong intPart = BitConverter.ToUInt32(ntpData, 40);
			ulong fractPart = BitConverter.ToUInt32(ntpData, 44);

			intPart = SwapEndianness(intPart);
			fractPart = SwapEndianness(fractPart);
			ulong milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);
			return (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddMilliseconds((long)milliseconds);
		}

		/// <summary>
		/// Reverses the byte order of the low 32 bits, so 0x11223344 becomes 0x44332211, turning
		/// the big-endian wire values read by BitConverter into numbers.
		/// </summary>
		private uint SwapEndianness(ulong x)
		{
			return (uint)(((x & 0x000000ff) << 24) + ((x & 0x0000ff00) << 8) + ((x & 0x00ff0000) >> 8) + ((x & 0xff000000) >> 24));
		}
	}
}
