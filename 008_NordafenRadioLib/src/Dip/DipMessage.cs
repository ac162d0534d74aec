/*
 * Turns text DIP messages into typed message objects, and turns a message subclass's fields back
 * into an encoded DIP line. Parse reads a two-letter prefix, matches the rest against a
 * precompiled regex and builds the matching subclass; Unescape decodes the percent and plus
 * encoded call payload on the way in. Format runs the other way: it clears the shared field list,
 * lets the subclass fill it through FormatFields and AddField, then encodes each field and ends it
 * with a colon. Because _fields is shared instance state, AddField only has an effect while Format
 * is running FormatFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Dip
{
    public abstract class DipMessage
    {
        private const int FORMAT_BUFFER_SIZE = 1024;

        /// <summary>
        /// Filled by subclasses through AddField during FormatFields; Format clears it before and
        /// after each run, so no fields carry over between calls.
        /// </summary>
        List<string> _fields = new List<string>();

        public abstract string Description();

        protected abstract void FormatFields();

        /// <summary>
        /// Picks the message kind from the first two characters of the decoded text: "ka"
        /// keepalive, "li" login response, "cr" call request, "cl" call close. Every other prefix,
        /// and any text that does not match the kind's regex, raises DipException with
        /// DipError.Parsing.
        /// </summary>
        public static DipMessage Parse(byte[] buffer, int max_len, int ix)
        {
            if (buffer == null
                || ix < 0 || ix + max_len > buffer.Length
                || max_len < ix + 1)
            {
                throw new DipException(DipError.Parsing, "Invalid arguments");
            }

            // The length passed is max_len - ix, so max_len is used here as an end index into
            // buffer rather than as a count of bytes.
            string s = Conversions.ToString(buffer, ix, max_len - ix);

            if (s.StartsWith("ka"))
            {
                return new Keepalive();
            }
            else if (s.StartsWith("li"))
            {
                System.Text.RegularExpressions.Match m = _liRegex.Match(s);

                if (m.Success)
                {
                    // Group 1 becomes the first constructor argument and group 2 is cast straight
                    // to LoginResult, so a number with no named member still yields a
                    // LoginResponse.
                    return new LoginResponse(int.Parse(m.Groups[1].Value), (LoginResult)int.Parse(m.Groups[2].Value));
                }
                throw new DipException(DipError.Parsing, "Unexpected format for Login Message");

            }
            else if (s.StartsWith("cr"))
            {
                System.Text.RegularExpressions.Match m = _crRegex.Match(s);

                if (m.Success)
                {
                    // Groups follow _crRegex: call id, broadcast flag, priority, from address,
                    // target address, call type letter, encoded payload; the optional single
                    // character between call id and broadcast is not captured.
                    int callId = int.Parse(m.Groups[1].Value);
                    int bcast = int.Parse(m.Groups[2].Value);
                    int priority;
                    // Any failure to parse the priority digits, for example a value too large for
                    // an int, falls back to priority 0 instead of rejecting the message.
                    try
                    {
                        priority = int.Parse(m.Groups[3].Value);
                    }
                    catch { priority = 0; }
                    // ParseFromDip returns null for an address it cannot accept, and that case is
                    // turned into a parsing DipException here and for the target address below.
                    Addressing.Mpt1327Address fromAddress = Addressing.Mpt1327Address.ParseFromDip(m.Groups[4].Value);
                    if (fromAddress == null)
                    {
                        throw new DipException(DipError.Parsing, 
                            String.Format("Invalid from address ({0})", m.Groups[4].Value));
                    }
                    Addressing.Mpt1327Address targetAddress = Addressing.Mpt1327Address.ParseFromDip(m.Groups[5].Value);
                    if (targetAddress == null)
                    {
                        throw new DipException(DipError.Parsing,
                            String.Format("Invalid from address ({0})", m.Groups[5].Value));
                    }
                    // The single captured character is cast directly to CallType, so the enum's
                    // values are character codes; a letter with no named member reaches the
                    // default branch below.
                    CallType callType = (CallType)m.Groups[6].Value[0];
                    string messageData = m.Groups[7].Value;
                    byte[] messageBuffer = null;
                    // An empty payload group leaves messageBuffer null, and that null is passed to
                    // the message constructor; Unescape is only called on non-empty text because
                    // it throws on empty input.
                    if (messageData.Length > 0)
                    {
                        // Look for escape sequences
                        messageBuffer = Unescape(messageData);
                    }

                    // Ascii, Status, Binary and PCCharData get dedicated classes, with Binary and
                    // PCCharData sharing DataMessage; any other call type becomes a generic
                    // CallRequest that keeps the type.
                    switch (callType)
                    {
                        case CallType.Ascii:
                            return new TextMessage(callId, fromAddress, targetAddress,
                                messageBuffer, priority, bcast);
                        case CallType.Status:
                            return new StatusMessage(callId, fromAddress, targetAddress,
                                messageBuffer, priority, bcast);
                        case CallType.Binary:
                        case CallType.PCCharData:
                            return new DataMessage(callId, fromAddress, targetAddress,
                                messageBuffer, priority, bcast);
                        default:
                            return new CallRequest(callType, callId, fromAddress, targetAddress,
                                messageBuffer, priority, bcast);
                    }
                }

                throw new DipException(DipError.Parsing, "Unexpected format for Call Request Command");
            }
            else if (s.StartsWith("cl"))
            {
                System.Text.RegularExpressions.Match m = _clRegex.Match(s);
                if (m.Success)
                {
                    // The second number is cast to CloseReason unchecked, in the same way as the
                    // login result.
                    return new CallResult(int.Parse(m.Groups[1].Value), (CloseReason)int.Parse(m.Groups[2].Value));
                }
                throw new DipException(DipError.Parsing, "Unexpected format for Call Close Command");
            }
            else
            {
                throw new DipException(DipError.Parsing,
                    String.Format("Could not handle the message type"));

            }
        }

        /// <summary>
        /// Reverses the encoding that Format produces: "%XX" becomes the byte with hex value XX,
        /// '+' becomes a space, and every other character is copied. For example, "A%3Ab+c" decodes
        /// to 'A', 0x3A, 'b', ' ', 'c'.
        /// </summary>
        private static byte[] Unescape(string escaped)
        {
            if (escaped == null || escaped.Length == 0)
            {
                throw new DipException(DipError.Parsing, "No data to unescape");
            }

            // Decoding never produces more characters than it reads, so a buffer the length of the
            // input always has room; i counts the characters actually written.
            char[] b = new char[escaped.Length];
            // Store forward look ups into the 'escaped' string
            char[] lookAhead = new char[2];
            int i = 0;
            /*
                A state machine approach to processing the string.
                Scanning for two meta characters, either escaped '%'-type,
                or raw-symbols '+', which for some reason is used instead of '%20'.
                state:  0 for initial state, 1 for single '%' found, 2 for '%x'.
                */
            int state = 0;

            foreach (char c in escaped)
            {
                /*
                    Perform lookups for three-bytes metachar sequence '%xx'.
                    First time a '%' is found turns into state 1.
                    Second character is found, with state 1, goes into state 2.
                    Convert the '%xx' sequence value.
                    Finally reset state back to zero.
                    */
                if (state == 1)
                {
                    lookAhead[0] = c;
                    state = 2;
                }
                else if (state == 2)
                {
                    lookAhead[1] = c;
                    try
                    {
                        // Convert.ToByte with base 16 throws FormatException for non-hex digits
                        // such as "%zz"; both exception kinds it can throw become DipException.
                        b[i++] = (char)Convert.ToByte(new String(lookAhead, 0, 2), 16);
                    }
                    catch (System.ArgumentException)
                    {
                        throw new DipException(DipError.Parsing, "Illegal escape sequence");
                    }
                    catch (System.FormatException)
                    {
                        throw new DipException(DipError.Parsing, "Illegal escape sequence");
                    }
                    state = 0;
                }
                else if (c == '%')
                {
                    state = 1;
                }
                else if (c == '+')
                {
                    b[i++] = ' ';
                }
                else
                {
                    b[i++] = c;
                }
            }

            // Only the first i slots hold decoded output, so the result is trimmed to that length
            // and each char is narrowed to a byte.
            byte[] converted = new byte[i];
            for (int j = 0; j < i; j++)
            {
                converted[j] = (byte)b[j];
            }
            return converted;
        }

        private static System.Text.RegularExpressions.Regex _liRegex = new System.Text.RegularExpressions.Regex("li:(\\d+):(\\d+)");
        /// <summary>
        /// Call request layout: colon-separated fields, with the two addresses exactly eight digits
        /// each, a one-character call type, and a payload limited to word characters, '+' and '%'.
        /// The payload also has to be followed by a colon.
        /// </summary>
        private static System.Text.RegularExpressions.Regex _crRegex = new System.Text.RegularExpressions.Regex("cr:(\\d+):\\w?:(\\d+):(\\d+?):(\\d{8}):(\\d{8}):(\\w):([+%\\w]*):");
        private static System.Text.RegularExpressions.Regex _clRegex = new System.Text.RegularExpressions.Regex("cl:(\\d+):(\\d+)");

        /* Format Dip Message 

           Common char conversion:
           space = '+'
           colon = '%3A'
           */
        public byte[] Format()
        {
            // Clearing first means a Format call that throws partway, leaving fields behind, does
            // not leak them into the next call.
            _fields.Clear();
            FormatFields();

            /* Conversions */
            StringBuilder ca = new StringBuilder(FORMAT_BUFFER_SIZE);

            // A subclass whose FormatFields adds nothing produces this formatting error rather
            // than a bare newline.
            if (_fields.Count == 0)
            {
                throw new DipException(DipError.Formatting, "There were no fields to format");
            }

            foreach (string f in _fields)
            {
                foreach (char c in f)
                {
                    // Only ASCII letters and digits are written unchanged, so every byte of output
                    // is ASCII and the byte conversion at the end loses nothing. For example, the
                    // field "a b:" is written as "a+b%3A" followed by the field's terminating
                    // colon.
                    if ((c >= 'A' && c <= 'Z')
                       || (c >= 'a' && c <= 'z')
                       || (c >= '0' && c <= '9'))
                    {
                        ca.Append(c);
                    }
                    else if (c == ' ')
                    {
                        ca.Append('+');
                    }
                    else
                    {
                        // The char is narrowed to its low byte before hex formatting, so the
                        // escape always has exactly two digits.
                        String s = String.Format("{0:X2}", (byte)c);
                        ca.Append('%');
                        ca.Append(s[0]);
                        ca.Append(s[1]);
                    }
                }
                ca.Append(':');
            }
            // Every field, including the last, ends with a colon, and the newline ends the whole
            // message. A single field "ka" therefore formats as "ka:\n".
            ca.Append('\n');

            _fields.Clear();

            byte[] ba = new byte[ca.Length];
            for (int i = 0; i < ca.Length; ++i)
            {
                ba[i] = (byte)ca[i];
            }
            return ba;
        }

        /// <summary>
        /// Only meaningful when called from a FormatFields override during Format; fields are
        /// written in the order they are added.
        /// </summary>
        protected void AddField(String field)
        {
            _fields.Add(field);
        }
    }
}
