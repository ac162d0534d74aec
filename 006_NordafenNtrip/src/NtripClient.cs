/*
 * Talks to an NTRIP caster over TCP with HTTP/1.0-style GET requests and Basic credentials.
 * ReadSourceTable fetches and parses the caster's table once. ListenToMountPoint opens a mount
 * point, checks the reply status, then passes each received chunk to CorrectionMessage while
 * sending a GGA position about once a minute after SupplyLocation has given one. Start runs a
 * background loop that calls ListenToMountPoint again after each failure until Stop cancels it,
 * and progress is reported through DebugMessage.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Nordafen.Ntrip
{
    public class NtripClient
    {
        /// <summary>
        /// The first group is greedy, so a line splits at its last colon: "A: b:c" gives key "A: b"
        /// and value "c". A line without a colon does not match.
        /// </summary>
        private static readonly Regex HeaderRegex = new Regex("^(.*):\\s*(.*)\\s*$");


        /// <summary>
        /// These are set and cleared only under the lock in Start and Stop. A non-null _runTask
        /// means the loop was started and not yet stopped.
        /// </summary>
        private Task _runTask;
        private CancellationTokenSource _cts;

        public NtripConfiguration Config { get; }

        public event Action<string> DebugMessage;
        public event Action<byte[]> CorrectionMessage;

        public bool IsConnected { get; private set; }

        public string LastError { get; private set; } = "Not connected.";

        /// <summary>
        /// Shared by ReadSourceTable and ListenToMountPoint. Data handed to CorrectionMessage is a
        /// fresh copy made with SubArray, so handlers can keep it after the buffer is reused.
        /// </summary>
        private readonly byte[] _readBuffer = new byte[4096];

        public NtripClient(NtripConfiguration config)
        {
            this.Config = config;
        }


        /// <summary>
        /// A second call while the loop runs does nothing. The returned task completes at once, not
        /// when the loop ends. RunLoopAsync runs synchronously up to its first real await, so its
        /// first log messages are raised while the lock is held.
        /// </summary>
        public Task Start()
        {
            lock (this)
            {
                if (_runTask == null)
                {
                    _cts = new CancellationTokenSource();
                    _runTask = RunLoopAsync(_cts.Token);
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Clearing _runTask lets a later Start create a fresh loop and token source. The returned
        /// task is the old loop, so awaiting it waits until that loop has finished.
        /// </summary>
        public Task Stop()
        {
            lock (this)
            {
                if (_runTask != null)
                {
                    _cts.Cancel();
                    var task = _runTask;
                    _runTask = null;
                    return task;
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Each pass calls ListenToMountPoint with sendNmea true; it returns normally on
        /// cancellation, which ends the while loop. Other failures, such as the server closing the
        /// link, set LastError and wait one second before the next attempt.
        /// </summary>
        private async Task RunLoopAsync(CancellationToken ct)
        {
            Log("Started NTRIP client");

            try
            {
                while (!ct.IsCancellationRequested)
                {
                    try
                    {
                        await ListenToMountPoint(Config.MountPoint, true, ct);
                    }
                    catch (Exception ex)
                    {
                        // If cancellation hits during connect, the wrapped connect error lands
                        // here. The Task.Delay then throws OperationCanceledException, and the
                        // outer catch turns that into a normal stop.
                        LastError = ex.Message;

                        Log("Mount point failed: " + ex.Message);
                        // Mount point failed, wait 1 second then try again.
                        await Task.Delay(1000, ct);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }

            Log("Stopped NTRIP client");
        }

        /// <summary>
        /// Makes one connection and a single read of up to 4096 bytes, so only what that read
        /// returns is parsed. Header lines are collected until the first blank line, after which
        /// lineIndex points past it; without a blank line nothing is passed to Parse.
        /// </summary>
        public async Task<NtripSourceTable> ReadSourceTable(CancellationToken ct)
        {
            using (var client = new TcpClient())
            {
                await client.ConnectAsync(Config.Hostname, Config.Port);

                var stream = client.GetStream();

                await SendGetRequest(stream, "/");

                var bytesRead = await stream.ReadAsync(_readBuffer, 0, _readBuffer.Length, ct);
                var rawData = Encoding.UTF8.GetString(_readBuffer, 0, bytesRead);

                var lines = rawData.Split(new[] { "\r\n" }, StringSplitOptions.None);

                var firstLine = lines.First();
                // The status must be on the first CRLF-separated line; any other reply throws with
                // that line's text.
                if (!firstLine.Contains("SOURCETABLE 200 OK"))
                    throw new Exception("Failed to get source table: " + lines.First());

                var headers = new Dictionary<string, string>();

                var lineIndex = 1;
                while (lineIndex < lines.Length)
                {
                    var line = lines[lineIndex++];

                    if (string.IsNullOrWhiteSpace(line))
                    {
                        // Break when we reach an empty line.
                        break;
                    }
                    else
                    {
                        var match = HeaderRegex.Match(line);
                        if (match.Success)
                        {
                            var key = match.Groups[1].Value;
                            var value = match.Groups[2].Value;
                            headers[key] = value;
                        }
                    }
                }

                return NtripSourceTable.Parse(lines.Skip(lineIndex));
            }
        }

        /// <summary>
        /// Throws when connecting fails, the server answers anything but 200 OK or it closes the
        /// connection; a source table reply means the mount point is unknown. Returns normally on
        /// cancellation.
        /// </summary>
        public async Task ListenToMountPoint(string mountPointName, bool sendNmea, CancellationToken ct)
        {
            using (var client = new TcpClient())
            {
                Log("Establishing connection to mount point: " + mountPointName);
                try
                {
                    await client.ConnectAsync(Config.Hostname, Config.Port, ct);
                }
                catch (Exception ex)
                {
                    throw new Exception("Failed to connect to NTRIP server.", ex);
                }

                var stream = client.GetStream();

                await SendGetRequest(stream, "/" + mountPointName);

                // The checks below run in order. SOURCETABLE is tested first because a source
                // table status line also contains "200 OK" and would otherwise be accepted.
                var bytesRead = await stream.ReadAsync(_readBuffer, 0, _readBuffer.Length, ct);
                var rawResponse = Encoding.UTF8.GetString(_readBuffer, 0, bytesRead);

                // The status is checked only in the first read.
                if (rawResponse.Contains("SOURCETABLE") || rawResponse.Contains("404 Not Found"))
                {
                    throw new Exception("Mount point does not exist");
                }
                else if (rawResponse.Contains("401 Unauthorized"))
                {
                    throw new Exception("Unauthorized request");
                }
                else if (!rawResponse.Contains("200 OK"))
                {
                    throw new Exception("Mount point request failed");
                }

                Log("Sucessfully connected to mount point");

                try
                {
                    IsConnected = true;

                    // Correction bytes that arrive with the reply's header are passed on. The
                    // header is ASCII, so its character count is its byte count.
                    var headerEnd = rawResponse.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    // Without a blank line, data starts after the first CRLF. If there is no CRLF,
                    // IndexOf gives -1 and dataStart is 1, which the > 1 test rejects. E.g.
                    // "HTTP/1.0 200 OK\r\n\r\n" plus 10 data bytes: 29 bytes read, headerEnd 15,
                    // dataStart 19, so bytes 19 to 28 are passed on.
                    var dataStart = headerEnd >= 0 ? headerEnd + 4 : rawResponse.IndexOf("\r\n", StringComparison.Ordinal) + 2;
                    if (dataStart > 1 && dataStart < bytesRead)
                        CorrectionMessage?.Invoke(_readBuffer.SubArray(dataStart, bytesRead - dataStart));

                    // Starting at now sends the first GGA on the first pass after a position is
                    // known.
                    var nextGgaSend = DateTime.Now;

                    while (!ct.IsCancellationRequested)
                    {
                        // Send an updated GGA approximately once every minute IF
                        //   - NTRIP source asks for it
                        //   - We have a position to report
                        if (sendNmea && _latitude != null && _longitude != null && DateTime.Now >= nextGgaSend)
                        {
                            var gga = GetGgaMessage(_latitude.Value, _longitude.Value);
                            Log("Sending GGA: " + gga);

                            var bytes = Encoding.UTF8.GetBytes(gga);
                            await stream.WriteAsync(bytes, 0, bytes.Length);

                            // The time is checked only between reads, so while a read waits for
                            // data, the next GGA can come later than a minute.
                            nextGgaSend = DateTime.Now.AddMinutes(1);
                        }

                        // Read 
                        bytesRead = await stream.ReadAsync(_readBuffer, 0, _readBuffer.Length, ct);

                        if (bytesRead > 0)
                        {
                            var receivedData = _readBuffer.SubArray(0, bytesRead);
                            Log("Received data: " + receivedData.ToHexString(0));

                            CorrectionMessage?.Invoke(receivedData);
                        }
                        else
                        {
                            // A zero-byte read means the server closed the connection.
                            ct.ThrowIfCancellationRequested();
                            // The token check just above makes a close caused by Stop end as a
                            // swallowed cancellation rather than as this IOException, which the
                            // run loop would log and retry.
                            throw new System.IO.IOException("The NTRIP server closed the connection.");
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // Swallow 
                }
                finally
                {
                    // Runs on both cancellation and exceptions, so IsConnected is true only
                    // between a successful status check and leaving this loop.
                    IsConnected = false;
                }

                Log("Closing connection to mount point");
            }
        }

        /// <summary>
        /// Credentials are joined as username:password, UTF-8 encoded and then base64 encoded for
        /// the Basic header. The empty AppendLine ends the header block.
        /// </summary>
        private async Task SendGetRequest(NetworkStream stream, string endpoint)
        {
            // Create authorization string based on username and password.
            var toEncode = $"{Config.Username}:{Config.Password}";
            var base64Encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(toEncode));

            var sb = new StringBuilder();
            sb.AppendLine("GET " + endpoint + " HTTP/1.0");
            sb.AppendLine("User-Agent: NTRIP Valtatec");
            sb.AppendLine("Accept: */*");
            sb.AppendLine("Authorization: Basic " + base64Encoded);
            sb.AppendLine("Connection: close");
            sb.AppendLine();

            var getRequestRaw = sb.ToString();
            var getMessage = Encoding.UTF8.GetBytes(getRequestRaw);

            await stream.WriteAsync(getMessage, 0, getMessage.Length);
        }

        /// <summary>
        /// Both stay null until SupplyLocation is first called, and no GGA is sent while either is
        /// null.
        /// </summary>
        private double? _latitude;
        private double? _longitude;

        /// <summary>
        /// Only stores the position; the listen loop puts it into the next GGA when that one is
        /// due.
        /// </summary>
        public void SupplyLocation(double latitude, double longitude)
        {
            _latitude = latitude;
            _longitude = longitude;
        }

        
        /// <summary>
        /// Position becomes degrees plus decimal minutes, with N/S and E/W taken from the sign; the
        /// other fields are fixed. E.g. latitude -33.5 gives "3330.00000" and "S", and longitude
        /// 8.25 gives "00815.00000" and "E".
        /// </summary>
        private static string GetGgaMessage(double latitude, double longitude)
        {
            var now = DateTime.UtcNow;

            var latIsSouth = latitude < 0;
            latitude = Math.Abs(latitude);
            // The int cast below truncates the now positive value to whole degrees, so only this
            // remainder becomes minutes.
            var latFraction = ((latitude - Math.Floor(latitude)) * 60).ToString("00.00000", CultureInfo.InvariantCulture);

            var lonIsWest = longitude < 0;
            longitude = Math.Abs(longitude);
            var lonFraction = ((longitude - Math.Floor(longitude)) * 60).ToString("00.00000", CultureInfo.InvariantCulture);

            var fields = new List<string>();
            fields.Add("GPGGA");
            fields.Add(now.ToString("HHmmss.0")); // Time
            fields.Add($"{(int) latitude:D2}{latFraction}"); // Latitude
            fields.Add(latIsSouth ? "S" : "N"); // N/S
            fields.Add($"{(int) longitude:D3}{lonFraction}"); // Longitude
            fields.Add(lonIsWest ? "W" : "E"); // E/W
            fields.Add("1"); // GPS Quality
            fields.Add("08"); // Number of satellites
            fields.Add("1"); // Horizontal Dilution of precision
            fields.Add("100"); // Altitude above sea level
            fields.Add("M"); // Alt Units
            fields.Add("0"); // Ellipsoidal Height
            fields.Add("M"); // Ellips Units
            fields.Add(""); // seconds since reference
            fields.Add("");

            // The two empty entries leave the last fields blank, so the body ends in "M,,".
            var commandString = string.Join(",", fields);

            // The XOR covers every character of the body. It is computed before $ and * are added,
            // and is written as two uppercase hex digits.
            byte checksum = 0;
            foreach (var ch in commandString)
            {
                checksum ^= (byte) ch;
            }

            return $"${commandString}*{checksum:X2}\r\n";
        }

        /// <summary>
        /// Messages are dropped when DebugMessage has no subscribers.
        /// </summary>
        private void Log(string message)
        {
            DebugMessage?.Invoke(message);
        }
    }

}
