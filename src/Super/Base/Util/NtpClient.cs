/*
 * Reads the time from a public SNTP server in one UDP round trip and converts it to local time.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Super.Base.Util
{
    public static class NtpClient
    {
        /// <summary>
        /// SNTP query (RFC 4330) to pool.ntp.org; throws when the server cannot be reached.
        /// </summary>
        public static DateTime GetNetworkTime()
        {
            var data = new byte[48];
            // The first byte 0x1B sets leap indicator 0, version 3 and mode 3 (client), and the
            // rest stays zero.
            data[0] = 0x1B;
            var address = Dns.GetHostEntry("pool.ntp.org").AddressList[0];
            using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.ReceiveTimeout = 3000;
                socket.Connect(new IPEndPoint(address, 123));
                socket.Send(data);
                socket.Receive(data);
            }
            // Bytes 40 to 47 hold the server's transmit time: big-endian seconds since 1900, then
            // a 32-bit fraction.
            ulong seconds = (ulong)data[40] << 24 | (ulong)data[41] << 16 | (ulong)data[42] << 8 | data[43];
            ulong fraction = (ulong)data[44] << 24 | (ulong)data[45] << 16 | (ulong)data[46] << 8 | data[47];
            // Converts the fraction to milliseconds, so 0x80000000 gives 500.
            var milliseconds = seconds * 1000 + fraction * 1000 / 0x100000000L;
            return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milliseconds).ToLocalTime();
        }
    }
}
