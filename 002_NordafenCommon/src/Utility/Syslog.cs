/*
 * Sends syslog messages over UDP in either the RFC 5424 format or the legacy BSD format.
 * SyslogSettings supplies the destination and the format options. SyslogWriter opens the UDP
 * client once in its constructor, and each Write builds and sends one datagram.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;

namespace Nordafen.Common.Utility
{
    public class SyslogSettings
    {
        public string Hostname = "127.0.0.1";
        public int Port = 514;
        public int MaxMessageLength = 1024;
        public bool Rfc5424 = true; // otherwise BSD legacy
        public string AppName = "-";
    }

    public class SyslogWriter
    {
        public SyslogSettings Settings { get; private set; }

        private readonly UdpClient _udp;
        private readonly string _hostnameField;

        private const int Rfc5424Version = 1;
        private const string StructuredData = "-";
        private const int FacilityLevel7 = 23; // local7

        public SyslogWriter(SyslogSettings settings)
        {
            this.Settings = settings;
            // Creating UdpClient with a host and port sets its default destination, so the Send
            // below needs no address.
            _udp = new UdpClient(settings.Hostname, settings.Port);

            try { _hostnameField = System.Environment.MachineName; } catch { }
            // Uses the nil value "-" when the machine name cannot be read or is empty.
            if (String.IsNullOrEmpty(_hostnameField)) _hostnameField = "-";
        }

        public void Write(SyslogLevel level, string message, string msgId = "-", int facility = FacilityLevel7)
        {
            // None sends nothing. The priority is facility * 8 + level, so facility 23 with a
            // level whose value is 3 gives 187.
            if (level == SyslogLevel.None) return;

            // Compute PRI
            int pri = (facility * 8) + (int)level;

            // Compose MSG per RFC
            string msg;
            if (this.Settings.Rfc5424)
            {
                // HEADER: TIMESTAMP(RFC3339 UTC), HOSTNAME, APP-NAME, PROCID, MSGID
                var ts = DateTime.UtcNow.ToString(@"yyyy'-'MM'-'dd'T'HH':'mm':'ssZ");
                var procId = System.Diagnostics.Process.GetCurrentProcess().Id;
                var header = String.Format("<{0}>{1} {2} {3} {4} {5} {6}",
                                            pri, Rfc5424Version, ts, _hostnameField,
                                            this.Settings.AppName, procId, msgId);

                // No structured data; the message follows the nil structured data field.
                msg = header + " " + StructuredData + " " + message;

                // Enforce configured max length
                if (msg.Length > this.Settings.MaxMessageLength)
                {
                    // Length is counted in characters, not encoded bytes. With the default of
                    // 1024, the first 1021 characters are kept and "..." brings the total to 1024.
                    // Math.Max keeps the cut from going negative when the limit is below 3. The
                    // BSD branch is not truncated.
                    msg = msg.Substring(0, Math.Max(0, this.Settings.MaxMessageLength - 3)) + "...";
                }
            }
            else
            {
                // Legacy BSD, no version; legacy timestamp "MMM dd HH:mm:ss" 
                var now = DateTime.UtcNow;
                // The day is inserted separately because the BSD timestamp pads a single-digit day
                // with a space, so 5 becomes " 5"; "dd" would pad it with a zero instead.
                string ts = now.ToString("MMM ### HH':'mm':'ss", System.Globalization.CultureInfo.InvariantCulture);
                ts = ts.Replace("###", now.Day.ToString().PadLeft(2));
                msg = String.Format("<{0}>{1} {2} [{3}] {4}", pri, ts, _hostnameField, msgId, message);
            }

            var buffer = Encoding.UTF8.GetBytes(msg);
            // A failed send is discarded without raising an error.
            try { _udp.Send(buffer, buffer.Length); } catch { }
        }
    }
}
