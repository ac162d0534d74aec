/*
 * Helpers for byte arrays and TCP connects. SubArray copies a bounds-checked slice, and
 * ToHexString renders a slice as uppercase hex through SubArray. The ConnectAsync overload lets a
 * CancellationToken end a pending connect by closing the client.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Nordafen.Ntrip
{
    internal static class Extensions
    {
        /// <summary>
        /// Null input gives an empty string. With start 0 and no length the whole array is used;
        /// otherwise the length defaults to the rest after start. E.g. {0x0A, 0xFF} gives "0AFF",
        /// and start 1 gives "FF".
        /// </summary>
        public static string ToHexString(this byte[] bytes, int start = 0, int? len = null)
        {
            if (bytes == null)
                return "";

            
            byte[] toConvert = bytes;
            if (start != 0 || len !=  null)
            {
                if (len == null)
                    len = bytes.Length - start;
                toConvert = bytes.SubArray(start, len.Value);
            }
            return string.Join(string.Empty, Array.ConvertAll(toConvert, x => x.ToString("X2")));
        }
        public static byte[] SubArray(this byte[] bytes, int start, int len)
        {
            if (start < 0 || start > bytes.Length)
            {
                throw new ArgumentException("invalid start position");
            }

            // start may equal the length when len is 0, which gives an empty array. E.g. with 10
            // bytes, start 8 and len 2 works but len 3 throws.
            if (len < 0 || start + len > bytes.Length)
            {
                throw new ArgumentException("invalid length");
            }
            byte[] toReturn = new byte[len];
            System.Array.Copy(bytes, start, toReturn, 0, len);
            return toReturn;
        }

        public static async Task ConnectAsync(this TcpClient tcpClient, string host, int port, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();

            // Cancellation closes the client, so a pending connect fails. A NullReferenceException
            // raised after cancellation is rethrown as OperationCanceledException; other errors
            // pass through unchanged.
            using (ct.Register(() => tcpClient.Close()))
            {
                try
                {
                    ct.ThrowIfCancellationRequested();

                    await tcpClient.ConnectAsync(host, port).ConfigureAwait(false);
                }
                catch (NullReferenceException) when (ct.IsCancellationRequested)
                {
                    ct.ThrowIfCancellationRequested();
                }
            }
        }

    }
}
