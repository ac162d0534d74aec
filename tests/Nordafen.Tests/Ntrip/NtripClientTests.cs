using System;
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

        /// <summary>Caster on loopback: answers one request with the reply, then (for 200) the corrections once the client is in.</summary>
        private static async Task<string> Serve(TcpListener listener, string reply, Task clientReady)
        {
            using (var socket = await listener.AcceptTcpClientAsync())
            {
                var stream = socket.GetStream();
                var buffer = new byte[1024];
                string request = "";
                while (!request.Replace("\r", "").Contains("\n\n"))
                    request += Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer, 0, buffer.Length));
                var bytes = Encoding.ASCII.GetBytes(reply);
                await stream.WriteAsync(bytes, 0, bytes.Length);
                if (clientReady != null)
                {
                    await clientReady;
                    await stream.WriteAsync(Corrections, 0, Corrections.Length);
                }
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
            return (new NtripClient(config), listener);
        }

        [Fact]
        public async Task CorrectionBytesArriveAfter200()
        {
            var (client, listener) = Start();
            var ready = new TaskCompletionSource<bool>();
            var received = new TaskCompletionSource<byte[]>();
            client.DebugMessage += m => { if (m.StartsWith("Sucessfully connected")) ready.TrySetResult(true); };
            client.CorrectionMessage += b => received.TrySetResult(b);
            var server = Serve(listener, "ICY 200 OK\r\n\r\n", ready.Task);
            using (var cts = new CancellationTokenSource(10000))
            {
                var listen = client.ListenToMountPoint("MNT", false, cts.Token);
                Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(10000)));
                Assert.Equal(Corrections, await received.Task);
                await Assert.ThrowsAsync<System.IO.IOException>(() => listen); // the caster closed after them
            }
            string request = await server;
            Assert.StartsWith("GET /MNT HTTP/1.0", request);
            Assert.Contains("Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("user:pw")), request);
            listener.Stop();
        }

        [Fact]
        public async Task Unauthorized401Throws()
        {
            var (client, listener) = Start();
            var server = Serve(listener, "HTTP/1.0 401 Unauthorized\r\n\r\n", null);
            var ex = await Assert.ThrowsAsync<Exception>(() => client.ListenToMountPoint("MNT", false, CancellationToken.None));
            Assert.Equal("Unauthorized request", ex.Message);
            await server;
            listener.Stop();
        }
    }
}
