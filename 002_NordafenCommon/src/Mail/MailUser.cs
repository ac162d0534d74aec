/*
 * Holds an account's address and password plus optional SMTP and POP3 settings. Each protocol
 * counts as configured once its server is non-null, so ConfigureSmtp(null, ...) leaves SMTP
 * unconfigured.
 */
namespace Nordafen.Common.Mail
{
    public class MailUser
    {
        public string Address { get; private set; }
        public string Password { get; private set; }

        /// <summary>
        /// Returns Address until ConfigureSmtp stores a non-null display name.
        /// </summary>
        public string DisplayName { get { return _displayName ?? Address;} }

        public string SmtpServer { get; private set; }
        public int SmtpPort { get; private set; }
        public bool SmtpUseSsl { get; private set; }

        /// <summary>
        /// POP3 is tested the same way by Pop3Configured.
        /// </summary>
        public bool SmtpConfigured { get { return SmtpServer != null; } }

        public string Pop3Server { get; private set; }
        public int Pop3Port { get; private set; }
        public bool Pop3UseSsl { get; private set; }

        public bool Pop3Configured { get { return Pop3Server != null; } }

        private string _displayName = null;

        public MailUser(string address, string password)
        {
            Address = address;
            Password = password;
        }

        public void ConfigureSmtp(string server, int port, bool useSsl, string displayName)
        {
            SmtpServer = server;
            SmtpPort = port;
            SmtpUseSsl = useSsl;
            _displayName = displayName;
        }

        public void ConfigurePop3(string server, int port, bool useSsl)
        {
            Pop3Server = server;
            Pop3Port = port;
            Pop3UseSsl = useSsl;
        }
    }
}
