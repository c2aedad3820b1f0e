// Stand-in for the NTP time server that Spot.Common.NetworkTime asks (time.windows.com), which
// cannot be had here: it answers NTP client requests on UDP with this machine's clock.
// Usage: Ntp [port], 123 by default. Several may share the port, since all give the same clock.
using System;
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;

namespace Ntp
{
    public static class Program
    {
        static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 123;
            using var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.Bind(new IPEndPoint(IPAddress.Loopback, port));
            Console.WriteLine($"Ntp listening on 127.0.0.1:{port} (udp)");
            var request = new byte[512];
            while (true)
            {
                EndPoint client = new IPEndPoint(IPAddress.Any, 0);
                var length = socket.ReceiveFrom(request, ref client);
                var received = DateTime.UtcNow;
                // Only client requests (mode 3) of a full header get an answer.
                if (length < 48 || (request[0] & 7) != 3)
                    continue;
                var reply = new byte[48];
                reply[0] = (byte)((request[0] & 0x38) | 4); // no leap warning, the client's version, mode 4 (server)
                reply[1] = 1; // stratum 1: its own reference clock
                reply[2] = request[2];
                reply[3] = 0xEC; // precision about a microsecond
                "LOCL"u8.CopyTo(reply.AsSpan(12));
                Write(reply, 16, received);
                Array.Copy(request, 40, reply, 24, 8); // originate: the client's transmit time
                Write(reply, 32, received);
                Write(reply, 40, DateTime.UtcNow);
                socket.SendTo(reply, client);
            }
        }

        // An NTP timestamp: seconds since 1900 and a 32-bit fraction, both big-endian.
        static void Write(byte[] packet, int offset, DateTime utc)
        {
            var ticks = (utc - Epoch).Ticks;
            BinaryPrimitives.WriteUInt32BigEndian(packet.AsSpan(offset), (uint)(ticks / TimeSpan.TicksPerSecond));
            BinaryPrimitives.WriteUInt32BigEndian(packet.AsSpan(offset + 4), (uint)((ticks % TimeSpan.TicksPerSecond << 32) / TimeSpan.TicksPerSecond));
        }
    }
}
