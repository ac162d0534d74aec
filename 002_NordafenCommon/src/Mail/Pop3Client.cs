/*
 * Downloads and deletes the messages in a POP3 mailbox over a TcpClient, wrapped in an SslStream
 * when the user asks for SSL. Connect opens the socket, creates the shared _reader and _writer and
 * checks the greeting; Login sends USER and PASS; GetAllEmails lists the messages, retrieves those
 * within the size limit, parses them and deletes every listed one; Disconnect sends QUIT and
 * releases everything. These calls must run in that order on one instance, and Receive and
 * BeginReceive do so with Disconnect in a finally. Each command goes through ProcessPop3Command,
 * which throws MailException unless the reply starts with +OK. Problems with single messages are
 * reported through BadEmailMessage instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Net.Security;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Mail
{
    public class Pop3Client
    {
        /// <summary>
        /// LIST sizes are compared with this value times 1024, so the default skips any message
        /// over 131072 octets.
        /// </summary>
        private const int DEFAULT_MAX_EMAIL_SIZE_KB = 128;

        /// <summary>
        /// This is the wait for each reply line. During RETR each line gets three times as long.
        /// </summary>
        private const int DEFAULT_TIMEOUT_MS = 1000;

        public int TimeoutMs { get; set; }
        public int MaxEmailSizeKb { get; set; }
        private bool _isLoggedIn = false;
        private int _mimeParsingErrors = 0;
        private int _tooLargeErrors = 0;

        public event EventHandler<EventArgs<String>> BadEmailMessage;

        /// <summary>
        /// TcpClient.Connected reflects the socket state as of the last I/O, so this can stay true
        /// after the server has dropped the connection.
        /// </summary>
        public bool IsConnected { get { return _tcpClient != null && _tcpClient.Connected; } }
        public bool IsLoggedIn { get { return _isLoggedIn; } }

        private MailUser _user;
        private StreamReader _reader;
        private StreamWriter _writer;
        private TcpClient _tcpClient;

        private static Regex _reStat = new Regex(@"^\+OK (\d+) (\d+)");
        /// <summary>
        /// Matches a LIST line and captures the message number and its size in octets. Any text
        /// after the size is ignored.
        /// </summary>
        private static Regex _reList = new Regex(@"^(\d+) (\d+)");

        public Pop3Client(MailUser user) {
            TimeoutMs = DEFAULT_TIMEOUT_MS;
            MaxEmailSizeKb = DEFAULT_MAX_EMAIL_SIZE_KB;
            _user = user;
        }

        /// <summary>
        /// Receive all emails from the mail server and return them.
        /// </summary>
        public List<Pop3Message> Receive() {
            // The finally sends QUIT and closes the socket even when connecting, login or
            // retrieval throws.
            try {
                Connect();
                Login();
                return GetAllEmails();
            }
            finally {
                Disconnect();
            }
        }

        /// <summary>
        /// Connect to the server.
        /// </summary>
        public void Connect() {
            // Closing any earlier connection first lets Connect be called again on the same
            // instance.
            Disconnect();
            _tcpClient = new TcpClient();
            try {
                _tcpClient.Connect(_user.Pop3Server, _user.Pop3Port);
            }
            catch (Exception ex) {
                throw new MailException(String.Format("Failed to connect to {0}:{1}, {2}", _user.Pop3Server, _user.Pop3Port, ex.Message));
            }

            if (_user.Pop3UseSsl) {
                // AuthenticateAsClient takes the server name, which the default validation checks
                // against the certificate. A failure becomes a MailException that carries only the
                // inner message.
                SslStream sslStream = new SslStream(_tcpClient.GetStream());
                try {
                    sslStream.AuthenticateAsClient(_user.Pop3Server);
                }
                catch (Exception ex) {
                    throw new MailException(String.Format("Failed to authenticate with SSL: {0}", ex.Message));
                }
                _writer = new StreamWriter(sslStream);
                _reader = new StreamReader(sslStream);
            }
            else {
                _writer = new StreamWriter(_tcpClient.GetStream());
                _reader = new StreamReader(_tcpClient.GetStream());
            }

            // An empty command sends nothing, so this only reads the greeting and requires it to
            // start with +OK.
            ProcessPop3Command("", TimeoutMs);
        }

        /// <summary>
        /// Login to the mail server.
        /// </summary>
        public void Login() {
            if (!IsConnected) {
                throw new MailException("Not connected, cannot login.");
            }
            ProcessPop3Command(String.Format("USER {0}", _user.Address), TimeoutMs);
            ProcessPop3Command(String.Format("PASS {0}", _user.Password), TimeoutMs);
            // This flag is set only after both replies are +OK; a rejected password throws before
            // it is reached.
            _isLoggedIn = true;
        }

        /// <summary>
        /// Retrieve all emails from the mail server and delete them.
        /// </summary>
        public List<Pop3Message> GetAllEmails() {
            if (!IsConnected) {
                throw new MailException("Not connected, cannot retrieve messages.");
            }
            if (!IsLoggedIn) {
                throw new MailException("Not logged in, cannot retrieve messages.");
            }
            List<Pop3Message> allEmails = new List<Pop3Message>();

            // Get all of the LIST results
            ProcessPop3Command("LIST", TimeoutMs);
            // The +OK status line is read first, then every line up to the lone "." is collected.
            List<String> listResponse = ReceiveMultiLine(TimeoutMs);
            foreach (String line in listResponse) {
                Match mList = _reList.Match(line);
                // A malformed line is reported and skipped before DELE, so that message stays on
                // the server.
                if (!mList.Success) {
                    if (BadEmailMessage != null) {
                        BadEmailMessage(this, new EventArgs<string>(String.Format("Invalid LIST item returned: {0}", line)));
                    }
                    continue;
                }

                int id = int.Parse(mList.Groups[1].Value);
                int size = int.Parse(mList.Groups[2].Value);

                // Example: a size of 200000 exceeds 128 * 1024 = 131072, so the message is not
                // retrieved, and the event reports (200000 + 1023) / 1024 = 196 kB, rounded up.
                if (size > MaxEmailSizeKb * 1024) {
                    _tooLargeErrors++;
                    if (BadEmailMessage != null) {
                        BadEmailMessage(this, new EventArgs<string>(String.Format("An email was ignored because it was too large ({0} kB)", ((size + 1023) / 1024))));
                    }
                }
                else {
                    // Get the email via the RETR command, and then delete it
                    ProcessPop3Command(String.Format("RETR {0}", id), TimeoutMs);
                    List<String> retrResponse = ReceiveMultiLine(TimeoutMs * 3);
                    // MimeMessage requires that we have 2 lines ending in '.' before the end.
                    retrResponse.Add(".");
                    retrResponse.Add("");
                    try {
                        var email = Pop3Message.Parse(retrResponse);
                        allEmails.Add(email);
                    }
                    catch (Exception ex) {
                        _mimeParsingErrors++;
                        if (BadEmailMessage != null) {
                            BadEmailMessage(this, new EventArgs<string>(String.Format("An email was ignored because it had a bad MIME format ({0})", ex.Message)));
                        }
                    }
                }
                // DELE is also sent for messages that were too large or failed to parse, so every
                // matched message is removed whether or not it was returned. POP3 applies
                // deletions only when the session ends with QUIT.
                ProcessPop3Command(String.Format("DELE {0}", id), TimeoutMs);
            }

            return allEmails;
        }

        /// <summary>
        /// Disconnect from the mail server.
        /// </summary>
        public void Disconnect() {
            try {
                // The QUIT reply is not read. Any failure is swallowed so the cleanup below still
                // runs.
                SendPop3Command("QUIT");
            }
            catch {
                // No matter what happens, just try to disconnect.
            }

            if (_writer != null) {
                _writer.Dispose();
                _writer = null;
            }

            if (_reader != null) {
                _reader.Dispose();
                _reader = null;
            }

            if (_tcpClient != null) {
                _tcpClient.Close();
                _tcpClient = null;
            }

            _isLoggedIn = false;
        }

        /// <summary>
        /// Call the Receive() method on a background thread.
        /// </summary>
        public Task<List<Pop3Message>> BeginReceive(Pop3ReceiveCallback callback) {
            // Runs the same Connect, Login, GetAllEmails and Disconnect sequence as Receive on a
            // thread-pool task, with this instance passed as the task state.
            var t = Task.Factory.StartNew(taskState => {
                Pop3Client pop3Client = taskState as Pop3Client;
                try {
                    pop3Client.Connect();
                    pop3Client.Login();
                    return pop3Client.GetAllEmails();
                }
                finally {
                    pop3Client.Disconnect();
                }
            }, this);
            if (callback != null) {
                // The continuation runs whether the task succeeds or faults, so the callback must
                // check the task's status before reading Result. The continuation's own task is
                // not returned.
                t.ContinueWith(task => callback(task));
            }
            return t;
        }

        /// <summary>
        /// Sends the command when it is non-empty, then reads exactly one reply line. A missing or
        /// empty reply throws, and so does a reply without +OK, whose text after the status prefix
        /// goes into the message.
        /// </summary>
        private string ProcessPop3Command(string command, int timeout) {
            if (!String.IsNullOrEmpty(command)) {
                SendPop3Command(command);
            }
            String response = ReceiveResponse(timeout);
            if (String.IsNullOrEmpty(response)) {
                throw new MailException(String.Format("Command failed, did not receive response from mail server"));
            }
            else if (!IsResponseOk(response)) {
                throw new MailException(String.Format("Command failed, message from mail server: {0}", ExtractResponseMessage(response)));
            }
            return response;
        }

        private void SendPop3Command(string line) {
            try {
                // With no writer the null-conditional calls do nothing, so the command is not
                // sent.
                _writer?.WriteLine(line);
                _writer?.Flush();
            } catch {
                throw new MailException("Failed to write to the POP3 Server.");
            }
        }

        // The command must send OK/ERR as a first response, but then can send a response like
        //   1 0
        //   2 1305
        //   .
        // This method returns all the lines between the first response, and the termination '.'
        private List<string> ReceiveMultiLine(int timeout) {
            // The terminating "." is dropped. A timeout on any line throws instead of returning a
            // partial list.
            List<String> lines = new List<string>();
            while (true) {
                String line = ReceiveResponse(timeout);
                if (line == null) {
                    throw new MailException("Timed out waiting for data from mail server");
                }
                else if (line == ".") {
                    return lines;
                }
                else {
                    lines.Add(line);
                }
            }
        }

        private string ReceiveResponse(int timeout) {
            // Polls until the deadline. The socket's receive timeout is set to the remaining time,
            // at least 1 ms, so a blocked read ends in an IOException, and that returns null. When
            // EndOfStream reports no more data, it sleeps 10 ms and retries until the deadline.
            // Example: with 1000 ms and a reply after 200 ms, ReceiveTimeout starts near 1000 and
            // ReadLine returns the line.
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (DateTime.Now < end) {
                _tcpClient.ReceiveTimeout = Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds);
                try {
                    if (!_reader.EndOfStream) {
                        String line = _reader.ReadLine();
                        return line;
                    }
                }
                catch (IOException) {
                    return null;
                }
                System.Threading.Thread.Sleep(10);
            }
            return null;
        }

        private static bool IsResponseOk(string response) {
            if (String.IsNullOrEmpty(response)) {
                return false;
            }
            // The check ignores case, so "+ok" also passes.
            return response.ToUpper().StartsWith("+OK");
        }

        /// <summary>
        /// Strips "+OK " or "-ERR " in any case for use in error text; any other reply is returned
        /// whole.
        /// </summary>
        private static string ExtractResponseMessage(string response) {
            if (response.ToUpper().StartsWith("+OK ")) {
                return response.Substring("+OK ".Length);
            }
            else if (response.ToUpper().StartsWith("-ERR ")) {
                return response.Substring("-ERR ".Length);
            }
            return response;
        }
    }
}
