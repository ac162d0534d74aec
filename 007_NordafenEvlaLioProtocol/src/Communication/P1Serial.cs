using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using Nordafen.EvlaLio.Protocol;
using System.Linq;

using MessageType = Nordafen.EvlaLio.Protocol.MessageType;

//! @ingroup internal
namespace Nordafen.EvlaLio.Communication
{
    /// <summary>
    /// This class handles opening a COM port for inbound serial communication. It parses inbound messages,
    /// dispatches events, and provides an interface for sending Command and Control messages.
    /// </summary>
    public class P1Serial : IDisposable
    {
        private readonly SerialPort _port;
        private readonly Action<string> _logRaw;
        private readonly Action<string> _logP1, _logNmea;

        #region Events

        /// <summary>
        /// This event provides an interface for subscribing to any FusionEngine protocol message from the device.
        /// </summary>
        public event Action<P1Message> P1MessageFound;

        /// <summary>
        /// This event provides an interface for subscribing to NMEA message from the device.
        /// </summary>
        public event Action<string> NmeaMessageFound;

        #endregion Events

        #region Properties

        /// <summary>
        /// The current connection state of the COM port.
        /// </summary>
        public bool IsConnected { get { return _port.IsOpen; } }

        /// <summary>
        /// The name of the current port (e.g. "COM5").
        /// </summary>
        public string PortName { get { return _port.PortName; } }

        #endregion Properties

        /// <summary>
        /// Inbound bytes go through one parser on the receive thread, and its events are forwarded
        /// from that thread.
        /// </summary>
        private readonly P1Parser _parser = new P1Parser();
        private Thread _thread;
        private bool _running;
        /// <summary>
        /// The read buffer is reused on every loop pass, so each chunk is copied out before it is
        /// parsed.
        /// </summary>
        private readonly byte[] _readBuffer = new byte[1024];

        /// <summary>
        /// Constructor that creates the COM port with the specified port and baud rate.
        /// </summary>
        /// <param name="port">The port number (e.g. 5 for "COM5").</param>
        /// <param name="baudrate">The current baud rate for the COM port.</param>
        public P1Serial(int port, int baudrate, Action<string> logRaw = null, Action<string> logP1 = null, Action<string> logNmea = null)
        {
            _logRaw = logRaw;
            _logP1 = logP1;
            _logNmea = logNmea;

            // The name is always built as "COM" plus the number, so port must be the numeric
            // suffix, e.g. 5 gives "COM5".
            _port = new SerialPort("COM" + port, baudrate);

            // Subscribers are attached before any read starts, so messages found on the first read
            // are already logged and raised.
            _parser.P1MessageFound += message =>
            {
                LogEvlaLio("<- " + message.Description);
                P1MessageFound?.Invoke(message);
            };

            _parser.NmeaMessageFound += nmea =>
            {
                LogNmea("<- " + nmea);
                NmeaMessageFound?.Invoke(nmea);
            };
        }

        /// <summary>
        /// Starts the background task running to monitor for data from the device.
        /// </summary>
        public void Open()
        {
            // A second Open while the reader is running does nothing. The port is opened before
            // the thread starts so the first read finds it open; if Open throws, _running stays
            // false.
            if (!_running)
            {
                _port.Open();

                _running = true;
                _thread = new Thread(ReceiveThread);
                // The thread name only helps in debugging and has no effect on behaviour.
                _thread.Name = "Ublox " + _port.PortName;
                // As a background thread it does not keep the process alive if Close is never
                // called.
                _thread.IsBackground = true;
                _thread.Start();

                LogRaw(string.Format("Opening {0} at {1}", _port.PortName, _port.BaudRate));
            }
        }

        /// <summary>
        /// Disables the background task. Blocks until it completes.
        /// </summary>
        public void Close()
        {
            if (_running)
            {
                LogRaw("Closing " + _port.PortName);

                // The loop checks this flag between reads, so Join returns at most about one 50 ms
                // sleep or one read later.
                _running = false;
                if (_thread != null && _thread.IsAlive && _thread != Thread.CurrentThread)
                {
                    _thread.Join();
                }

                // The port is closed only after the thread has ended, so the reader never calls
                // Read on a closed port.
                _port?.Close();
            }
        }

        public void Dispose()
        {
            Close();

            // This runs after Close, so PortName is still readable here even though the port is
            // shut.
            LogRaw("Disposing " + _port.PortName);
            try
            {
                _port?.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Get the current baud rate of the open COM port.
        /// </summary>
        public int GetBaudrate() { return _port.BaudRate; }

        /// <summary>
        /// Set the baud rate of the open COM port.
        /// </summary>
        /// <param name="baudrate">The new baud rate.</param>
        public void SetBaudrate(int baudrate)
        {
            _port.BaudRate = baudrate;
        }

        /// <summary>
        /// The parser is reset at the start of each run, so half a message left from before a
        /// reopen is thrown away.
        /// </summary>
        private void ReceiveThread()
        {
            _parser.Reset();

            // Max throughput:
            // 921600 = 115200 bytes/sec max
            // 115200 / 100Hz = 1152 bytes per message (all messages enabled)
            //
            // With a 50 ms poll interval, we'd have potentially a 5760 byte buffer. 1024 bytes should work OK, but if
            // higher baud rates are used, or slower poll rate, this should be increased. 4096 should cover
            // potentially high output rates, but then the serial read time would also be higher, so this should be
            // adjusted to give some margin.
            while (_running)
            {
                try
                {
                    if (_port.BytesToRead > 0)
                    {
                        // The read is capped at the buffer size; any extra bytes stay queued for
                        // the next pass.
                        int numRead = _port.Read(_readBuffer, 0, Math.Min(_port.BytesToRead, _readBuffer.Length));
                        if (numRead > 0)
                        {
                            // The bytes are copied because _readBuffer is overwritten on the next
                            // read while the parser and the log still use the data.
                            byte[] data = _readBuffer.Take(numRead).ToArray();
                            LogRaw("<- " + Stringify(data));
                            _parser.Feed(data);
                        }
                    }
                    else
                    {
                        // The loop sleeps only when nothing is waiting, so under steady traffic it
                        // keeps reading with no delay.
                        Thread.Sleep(50);
                    }
                }
                catch (Exception)
                {
                    // Errors are swallowed while the port stays open, and the loop just tries
                    // again. The loop ends only once the port reports closed.
                    if (!_port.IsOpen)
                    {
                        LogRaw("The COM port has been disconnected.");
                        _running = false;
                    }
                }
            }
        }

        public bool Send(P1Message message)
        {
            try
            {
                // Any error in formatting or writing gives false instead of throwing, so callers
                // must check the result.
                if (IsConnected)
                {
                    byte[] bytes = message.Format();
                    byte[] payload = bytes.Skip(6).Take(bytes.Length - 8).ToArray();
                    LogEvlaLio("-> " + message.Description);
                    return Send(bytes);
                }
                return false;
            }
            catch 
            {
                return false;
            }
        }

        /// <summary>
        /// Immediately send a serial command to the device.
        /// </summary>
        /// <remarks>
        /// This function does not wait for a response.
        /// </remarks>
        public bool Send(byte[] bytes)
        {
            try
            {
                // A null array or a closed port gives false and writes nothing.
                if (bytes != null && IsConnected)
                {
                    LogRaw("-> " + Stringify(bytes));
                    _port.Write(bytes, 0, bytes.Length);
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        private static string Stringify(byte[] bytes, bool forceHex = false)
        {
            foreach (byte b in bytes)
            {
                // Text is logged as is unless it holds a control byte other than whitespace; then
                // the whole chunk is logged as hex.
                if (forceHex || (char.IsControl((char)b) && !char.IsWhiteSpace((char)b)))
                {
                    return Fmt.ToHexString(bytes);
                }
            }

            return Encoding.Default.GetString(bytes);
        }

        private void LogRaw(string message)
        {
            _logRaw?.Invoke(message);
        }

        private void LogEvlaLio(string message)
        {
            _logP1?.Invoke(message);
        }

        private void LogNmea(string message)
        {
            _logNmea?.Invoke(message);
        }
    }
}
