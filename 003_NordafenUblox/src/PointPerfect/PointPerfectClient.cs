/*
 * Keeps an MQTT subscription to PointPerfect running on a background task. Start launches RunLoop,
 * which opens TCP, runs TLS with the client certificate that LoadClientCertificate builds, and
 * then hands the stream to Session. Session sends CONNECT and SUBSCRIBE, then reads packets until
 * the connection fails, raising MessageReceived for each PUBLISH while a timer sends pings.
 * Outgoing packets go through SendPacket and incoming ones through ReadPacket and ReadExactly, all
 * on the shared _stream. Any failure ends the session, and the loop reports it, waits five seconds
 * and connects again until Stop cancels it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace Nordafen.Ublox.PointPerfect
{
    /// <summary>
    /// MQTT 3.1.1 client over TLS for the PointPerfect service: connects with the configuration's
    /// client certificate and key, subscribes to the key topic and the region's correction topic
    /// for the chosen source, and reconnects after a loss.
    /// </summary>
    public class PointPerfectClient
    {
        /// <summary>
        /// Standard MQTT-over-TLS port, used when Hostname has no ":port" part.
        /// </summary>
        private const int DefaultPort = 8883;
        /// <summary>
        /// Sent in CONNECT as the keep-alive. Pings go out at half this interval: KeepAliveSeconds
        /// * 500 ms = 30 s.
        /// </summary>
        private const int KeepAliveSeconds = 60;
        private readonly PointPerfectConfiguration _config;
        private readonly string _region;
        private CancellationTokenSource _cts;
        private Task _loop;
        /// <summary>
        /// TLS stream of the current session, null between sessions. RunLoop sets it, SendPacket
        /// and ReadExactly use it, and Stop disposes it to break a blocking read.
        /// </summary>
        private Stream _stream;
        /// <summary>
        /// Serialises writes from the ping timer thread and the session thread so their packets
        /// never interleave.
        /// </summary>
        private readonly object _sendLock = new object();

        /// <summary>
        /// Raised on the session thread with the topic and payload of each received PUBLISH.
        /// </summary>
        public event Action<string, byte[]> MessageReceived;
        public event Action<string> DebugMessage;
        public event Action<string> ConnectingError;
        public event Action<bool> Connected;

        /// <summary>
        /// Set true once SUBSCRIBE has been sent, not when the broker acknowledges it. Set false
        /// when a connected session ends.
        /// </summary>
        public bool IsConnected { get; private set; }

        public PointPerfectClient(PointPerfectConfiguration config, string region)
        {
            _config = config;
            _region = region;
        }

        /// <summary>
        /// Key topic and regional data topic. Any source other than "lband" uses "ip". With region
        /// "eu" and source "ip" this gives "/pp/ubx/0236/ip" and "/pp/ip/eu".
        /// </summary>
        private string[] Topics
        {
            get
            {
                var source = _config.CorrectionsSource == "lband" ? "Lb" : "ip";
                return new[] { "/pp/ubx/0236/" + source, "/pp/" + source + "/" + _region };
            }
        }

        /// <summary>
        /// Returns at once. The connection runs on a thread-pool task kept in _loop so that Stop
        /// can await it.
        /// </summary>
        public Task Start()
        {
            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            _loop = Task.Run(() => RunLoop(token));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Cancelling alone does not wake a blocking read, so the stream is disposed too. The read
        /// then throws, RunLoop sees the cancellation and exits, and the await returns.
        /// </summary>
        public async Task Stop()
        {
            _cts?.Cancel();
            _stream?.Dispose();
            if (_loop != null)
                await _loop;
        }

        private async Task RunLoop(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    using (var tcp = new TcpClient())
                    {
                        // Hostname may be "host" or "host:port". A port that is not a number makes
                        // int.Parse throw, which is reported like any other connection failure.
                        var parts = _config.Hostname.Split(':');
                        var port = parts.Length > 1 ? int.Parse(parts[1]) : DefaultPort;
                        DebugMessage?.Invoke("Connecting to " + parts[0] + ":" + port);
                        tcp.Connect(parts[0], port);
                        var ssl = new SslStream(tcp.GetStream(), false);
                        try
                        {
                            var certs = new X509CertificateCollection { LoadClientCertificate() };
                            // TLS 1.2 only, the server name is checked against the host part, and
                            // there is no revocation check.
                            ssl.AuthenticateAsClient(parts[0], certs, SslProtocols.Tls12, false);
                        }
                        catch (AuthenticationException ex)
                        {
                            throw new Exception("Error while authenticating: " + ex.Message);
                        }
                        _stream = ssl;
                        // Blocks for the whole session and returns normally only when the token is
                        // cancelled between packets.
                        Session(token);
                    }
                }
                catch (Exception ex)
                {
                    // An exception caused by Stop disposing the stream is not reported. The
                    // finally block still runs before the loop exits.
                    if (token.IsCancellationRequested)
                        break;
                    ConnectingError?.Invoke(ex.Message);
                    DebugMessage?.Invoke("PointPerfect connection failed: " + ex.Message);
                }
                finally
                {
                    _stream = null;
                    if (IsConnected)
                    {
                        IsConnected = false;
                        Connected?.Invoke(false);
                    }
                }
                // Five-second pause before reconnecting. Cancellation cuts the pause short, and
                // the while condition then ends the loop.
                try { await Task.Delay(5000, token); } catch (TaskCanceledException) { }
            }
        }

        private void Session(CancellationToken token)
        {
            // CONNECT variable header: the 2-byte length and name "MQTT", protocol level 4, flags
            // 0x02 (clean session, no user name or password), then the keep-alive as two bytes.
            var connect = new List<byte> { 0, 4 };
            connect.AddRange(Encoding.ASCII.GetBytes("MQTT"));
            connect.AddRange(new byte[] { 4, 0x02, 0, KeepAliveSeconds });
            AddString(connect, _config.ClientID);
            SendPacket(0x10, connect);

            // The first reply must be CONNACK (type 2). Its second byte is the return code, where
            // 0 means accepted.
            var packet = ReadPacket(out byte header);
            if ((header >> 4) != 2 || packet.Length < 2)
                throw new Exception("Unexpected reply to MQTT CONNECT.");
            if (packet[1] != 0)
                throw new Exception("Error while authenticating: connection refused, code " + packet[1]);

            // SUBSCRIBE with packet identifier 1, each topic followed by a requested QoS of 1.
            // Header 0x82 is type 8 with the reserved flag bits 0010 that MQTT requires. The
            // SUBACK is not awaited, and the read loop later skips it.
            var subscribe = new List<byte> { 0, 1 };
            foreach (var topic in Topics)
            {
                AddString(subscribe, topic);
                subscribe.Add(1);
            }
            SendPacket(0x82, subscribe);
            IsConnected = true;
            Connected?.Invoke(true);
            DebugMessage?.Invoke("Connected to PointPerfect, subscribed to " + string.Join(", ", Topics));

            // Sends PINGREQ (0xC0, empty body) every 30 s. A failed send is swallowed, and a dead
            // connection surfaces through the read below instead. The timer is disposed when the
            // read loop leaves.
            using (new Timer(_ => { try { SendPacket(0xC0, new List<byte>()); } catch { } }, null,
                KeepAliveSeconds * 500, KeepAliveSeconds * 500))
            {
                while (!token.IsCancellationRequested)
                {
                    packet = ReadPacket(out header);
                    // Only PUBLISH (type 3) is handled. SUBACK, PINGRESP and all other packets are
                    // dropped.
                    if ((header >> 4) != 3)
                        continue;
                    int topicLength = (packet[0] << 8) | packet[1];
                    var topic = Encoding.UTF8.GetString(packet, 2, topicLength);
                    int offset = 2 + topicLength;
                    // QoS comes from header bits 1-2. For QoS 1 or 2, a 2-byte packet identifier
                    // follows the topic and is echoed back in a PUBACK (0x40).
                    int qos = (header >> 1) & 3;
                    if (qos > 0)
                    {
                        SendPacket(0x40, new List<byte> { packet[offset], packet[offset + 1] });
                        offset += 2;
                    }
                    var payload = new byte[packet.Length - offset];
                    Array.Copy(packet, offset, payload, 0, payload.Length);
                    MessageReceived?.Invoke(topic, payload);
                }
            }
        }

        private X509Certificate2 LoadClientCertificate()
        {
            // BouncyCastle parses the certificate and the PEM key. The key may be a key pair, of
            // which only the private half is kept, or a bare private key.
            var cert = new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(Encoding.ASCII.GetBytes(_config.ClientCert));
            var keyObject = new PemReader(new StringReader(_config.ClientKey)).ReadObject();
            var key = keyObject is AsymmetricCipherKeyPair pair ? pair.Private : (AsymmetricKeyParameter)keyObject;
            // Certificate and key are packed into an in-memory PKCS#12 and reopened as an
            // X509Certificate2 with the same password. This yields a certificate with its private
            // key attached for the TLS client handshake.
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("client", new AsymmetricKeyEntry(key), new[] { new X509CertificateEntry(cert) });
            var password = "pp".ToCharArray();
            using (var ms = new MemoryStream())
            {
                store.Save(ms, password, new SecureRandom());
                return new X509Certificate2(ms.ToArray(), "pp", X509KeyStorageFlags.Exportable);
            }
        }

        private static void AddString(List<byte> data, string text)
        {
            // MQTT string: a 2-byte big-endian length, then the UTF-8 bytes. Null becomes an empty
            // string.
            var bytes = Encoding.UTF8.GetBytes(text ?? "");
            data.Add((byte)(bytes.Length >> 8));
            data.Add((byte)bytes.Length);
            data.AddRange(bytes);
        }

        private void SendPacket(byte header, List<byte> body)
        {
            var packet = new List<byte> { header };
            int length = body.Count;
            // MQTT remaining length: 7 bits per byte, least significant group first, with the top
            // bit set while more bytes follow. A 321-byte body gives 0xC1 (65 | 0x80) then 0x02,
            // since 65 + 2*128 = 321.
            do
            {
                byte b = (byte)(length % 128);
                length /= 128;
                packet.Add(length > 0 ? (byte)(b | 0x80) : b);
            } while (length > 0);
            packet.AddRange(body);
            lock (_sendLock)
            {
                _stream.Write(packet.ToArray(), 0, packet.Count);
                _stream.Flush();
            }
        }

        private byte[] ReadPacket(out byte header)
        {
            // Decodes the remaining length the way SendPacket encodes it, then reads exactly that
            // many body bytes.
            header = ReadExactly(1)[0];
            int length = 0, shift = 0;
            byte b;
            do
            {
                b = ReadExactly(1)[0];
                length |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            return ReadExactly(length);
        }

        private byte[] ReadExactly(int count)
        {
            var data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(data, read, count - read);
                // Read returns 0 at end of stream. Throwing here ends the session so that RunLoop
                // reconnects.
                if (n <= 0)
                    throw new IOException("The PointPerfect server closed the connection.");
                read += n;
            }
            return data;
        }
    }
}
