/*
 * Wraps a serial port that talks to a u-blox receiver: a background thread polls the port, copies
 * each chunk of bytes and feeds it to a UbloxParser, whose UBX, NMEA and RTCM events are logged
 * and raised again as this class's own events. Outgoing frames go the other way through Send,
 * which writes to the port from the caller's thread. Open must run before any data flows, and
 * Close stops the polling loop and waits for it before closing the port. The _running flag is the
 * state shared between the caller and the receive thread.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using Nordafen.Ublox.Protocol;

namespace Nordafen.Ublox.Communication
{
    public class UbloxSerial : IDisposable
    {
        private SerialPort _port;
        /// <summary>
        /// Keeps partial frames between Feed calls; ReceiveThread resets it at the start of each
        /// session so leftovers from an earlier session are dropped.
        /// </summary>
        private UbloxParser _parser = new UbloxParser();
        private Thread _thread;
        /// <summary>
        /// Set by Open and Close on the caller's thread, cleared by the receive thread when the
        /// port drops; the loop in ReceiveThread checks it on every pass.
        /// </summary>
        private bool _running;
        /// <summary>
        /// Reused on every read; received bytes are copied out with Take/ToArray before parsing, so
        /// the next read can overwrite it.
        /// </summary>
        private readonly byte[] _readBuffer = new byte[1024];

        private Action<String> _logRaw;
        private Action<String> _logUbx;
        private Action<String> _logNmea;
        private Action<String> _logRtcm;

        public bool IsConnected { get => _port.IsOpen; }
        public String PortName { get => _port.PortName; }

        /// <summary>
        /// The port name is built from the number, so 3 becomes "COM3"; the port stays closed until
        /// Open. Handlers are attached once here, so they survive repeated Open/Close cycles.
        /// </summary>
        public UbloxSerial(int portNumber, int baudrate, Action<String> logRaw = null, Action<String> logUbx = null, Action<String> logNmea = null, Action<String> logRtcm = null)
        {
            this._logRaw = logRaw;
            this._logUbx = logUbx;
            this._logNmea = logNmea;
            this._logRtcm = logRtcm;
            _port = new SerialPort("COM" + portNumber, baudrate);

            _parser.UbloxMessageFound += (x) =>
            {
                // The class/ID is printed both by name and as four hex digits, so NAV_PVT is
                // logged as "NAV_PVT/0107".
                LogUbx($"<- {x.Item1}/{(UInt16)x.Item1:X4} - {Stringify(x.Item2)}");
                this.UbloxMessageFound?.Invoke(x);
            };

            _parser.NmeaMessageFound += (x) =>
            {
                LogNmea("<- " + x);
                this.NmeaMessageFound?.Invoke(x);
            };

            _parser.RtcmMessageFound += (x) =>
            {
                LogRtcm("<- " + String.Join(" ", x));
                this.RtcmMessageFound?.Invoke(x);
            };
        }

        public virtual event Action<Tuple<UBClassID, byte[]>> UbloxMessageFound;
        public virtual event Action<String> NmeaMessageFound;
        public virtual event Action<byte[]> RtcmMessageFound;

        public void Open()
        {
            // A second call while running does nothing. The port opens before the flag is set and
            // the thread starts, so if Open throws, _running stays false and no thread is created.
            if (!_running)
            {
                _port.Open();
                _running = true;
                _thread = new Thread(ReceiveThread);
                _thread.Name = "Ublox " + _port.PortName;
                _thread.IsBackground = true;
                _thread.Start();
                LogRaw($"Opening {_port.PortName} at {_port.BaudRate}");
            }
        }

        public void Close()
        {
            // The flag is cleared first so the loop exits, then the join waits for its current
            // pass (at most a 50 ms sleep) before the port closes. The CurrentThread check stops a
            // thread from joining itself, for example when Close runs inside an event handler
            // raised on the receive thread.
            if (_running)
            {

                LogRaw("Closing " + _port.PortName);
                _running = false;
                if (_thread != null && _thread.IsAlive && _thread != Thread.CurrentThread)
                {
                    _thread.Join();
                }
                _port?.Close();
            }
        }

        public void Dispose()
        {
            Close();
            LogRaw("Disposing " + _port.PortName);
            // Exceptions from disposing the port are swallowed so Dispose does not throw.
            try
            {
                _port?.Dispose();
            }
            catch
            {

            }
        }

        public int GetBaudrate()
        {
            return _port.BaudRate;
        }

        public void SetBaudrate(int baudrate)
        {
            _port.BaudRate = baudrate;
        }

        /// <summary>
        /// Polls rather than blocking: it reads up to 1024 bytes when some are waiting and
        /// otherwise sleeps 50 ms. With 1500 bytes waiting, one pass reads 1024 and the next reads
        /// 476.
        /// </summary>
        private void ReceiveThread()
        {
            _parser.Reset();
            while (_running)
            {
                try
                {
                    if (_port.BytesToRead > 0)
                    {
                        int len = _port.Read(_readBuffer, 0, Math.Min(_port.BytesToRead, _readBuffer.Length));
                        if (len > 0)
                        {
                            byte[] received = _readBuffer.Take(len).ToArray();
                            LogRaw("<- " + Stringify(received));

                            _parser.Feed(received);
                        }
                    }
                    else
                    {
                        Thread.Sleep(50);
                    }
                }
                catch (Exception)
                {
                    // While the port is still open the exception is ignored and the loop tries
                    // again; only a closed port ends the thread.
                    if (!_port.IsOpen)
                    {
                        LogRaw($"The COM port has been disconnected.");
                        _running = false; // Set running to false to terminate the thread. 
                    }
                }
            }
        }

        public bool Send(UbloxMessage message)
        {
            try
            {
                if (IsConnected)
                {
                    var bytes = message.Format();
                    // remove the 6 sync and header bytes; remove the 2 checksum bytes
                    var payload = bytes.Skip(6).Take(bytes.Length - 8).ToArray();
                    LogUbx($"-> {message.ClassID}/{(UInt16)message.ClassID:X4} - {Stringify(payload)}");
                    return Send(bytes);
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public bool Send(byte[] bytes)
        {
            try
            {
                // Returns true once Write returns. It returns false for null input, a closed port,
                // or any exception.
                if (bytes != null && IsConnected)
                {
                    LogRaw("-> " + Stringify(bytes));
                    _port.Write(bytes, 0, bytes.Length);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Prints text only if no byte is a non-whitespace control character; otherwise every byte
        /// is printed as hex. {0x24,0x0D,0x0A} prints as "$\r\n", but {0xB5,0x62,0x01} contains
        /// 0x01 and so prints as "B56201".
        /// </summary>
        private static String Stringify(byte[] bytes)
        {
            foreach (byte b in bytes)
            {
                if (Char.IsControl((char)b) && !Char.IsWhiteSpace((char)b))
                {
                    return String.Concat(Array.ConvertAll(bytes, x => x.ToString("X2")));
                }
            }
            return System.Text.Encoding.Default.GetString(bytes);
        }

        private void LogRaw(String message)
        {
            _logRaw?.Invoke(message);
        }

        private void LogUbx(String message)
        {
            _logUbx?.Invoke(message);
        }

        private void LogNmea(String message)
        {
            _logNmea?.Invoke(message);
        }

        private void LogRtcm(String message)
        {
            _logRtcm?.Invoke(message);
        }
    }
}
