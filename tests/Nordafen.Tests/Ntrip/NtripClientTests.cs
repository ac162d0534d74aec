/*
 * Runs NtripClient against a one-shot caster on a loopback listener. Serve accepts one connection,
 * reads until the blank line that ends the request headers, writes the reply in one write, and
 * returns the request text before closing. The tests check four things: corrections sent along
 * with the status line are delivered, a caster close ends ListenToMountPoint with an IOException,
 * Start reconnects after a drop and records the error, and a 401 reply throws.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Nordafen.Ntrip;
using Xunit;

namespace Nordafen.Tests.Ntrip
{
    public class NtripClientTests
    {
        private static readonly byte[] Corrections = { 0xD3, 0x00, 0x01, 0x42, 0x11, 0x22, 0x33 };

        /// <summary>Caster on loopback: answers one request with the reply (and for 200 the corrections in the same write), then closes.</summary>
        private static async Task<string> Serve(TcpListener listener, string reply)
        {
            using (var socket = await listener.AcceptTcpClientAsync())
            {
                var stream = socket.GetStream();
                var buffer = new byte[1024];
                string request = "";
                // Carriage returns are removed, so the blank line is found as two line feeds
                // whatever line endings the client uses.
                while (!request.Replace("\r", "").Contains("\n\n"))
                    request += Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer, 0, buffer.Length));
                var bytes = Encoding.ASCII.GetBytes(reply);
                // Only a 200 reply carries data. The client's header parsing must therefore pass
                // on bytes that arrive in the same read as the status line.
                if (reply.Contains("200 OK"))
                    bytes = bytes.Concat(Corrections).ToArray();
                await stream.WriteAsync(bytes, 0, bytes.Length);
                return request;
            }
        }

        private static (NtripClient, TcpListener) Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var config = new NtripConfiguration
            {
                Hostname = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port,
                Username = "user", Password = "pw", MountPoint = "MNT"
            };
            // The client is configured for the listener's chosen port, with the same mount point
            // that the tests request.
            return (new NtripClient(config), listener);
        }

        [Fact]
        public async Task CorrectionBytesThatComeWithThe200ArriveAndACasterCloseEndsTheSession()
        {
            var (client, listener) = Start();
            var received = new TaskCompletionSource<byte[]>();
            client.CorrectionMessage += b => received.TrySetResult(b);
            var server = Serve(listener, "ICY 200 OK\r\n\r\n");
            var listen = client.ListenToMountPoint("MNT", false, CancellationToken.None);
            // WhenAny with a 10 s delay bounds the wait, and Assert.Same fails if the delay
            // finishes first.
            Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(10000)));
            Assert.Equal(Corrections, await received.Task);
            // Serve closes the socket after its one write, so the listen task ends with an
            // IOException.
            await Assert.ThrowsAsync<System.IO.IOException>(() => listen);
            string request = await server;
            Assert.StartsWith("GET /MNT HTTP/1.0", request);
            // The Basic authorization value is the Base64 of "user:pw" encoded as UTF-8.
            Assert.Contains("Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("user:pw")), request);
            listener.Stop();
        }

        [Fact]
        public async Task TheClientReconnectsAfterTheCasterDrops()
        {
            var (client, listener) = Start();
            int received = 0;
            client.CorrectionMessage += b => Interlocked.Increment(ref received);
            await client.Start();
            await Serve(listener, "ICY 200 OK\r\n\r\n");
            // A second accept shows that Start reconnected by itself after the first session
            // closed.
            var second = listener.AcceptTcpClientAsync();
            Assert.Same(second, await Task.WhenAny(second, Task.Delay(10000)));
            Assert.False(client.IsConnected);
            Assert.Equal("The NTRIP server closed the connection.", client.LastError);
            // Only the one block of corrections arrived before the drop.
            Assert.Equal(1, received);
            // The second connection is closed at once, and Stop is awaited before the listener is
            // stopped.
            second.Result.Close();
            await client.Stop();
            listener.Stop();
        }

        [Fact]
        public async Task Unauthorized401Throws()
        {
            var (client, listener) = Start();
            var server = Serve(listener, "HTTP/1.0 401 Unauthorized\r\n\r\n");
            // ThrowsAsync<Exception> matches only that exact exception type.
            var ex = await Assert.ThrowsAsync<Exception>(() => client.ListenToMountPoint("MNT", false, CancellationToken.None));
            Assert.Equal("Unauthorized request", ex.Message);
            await server;
            listener.Stop();
        }
    }
}
