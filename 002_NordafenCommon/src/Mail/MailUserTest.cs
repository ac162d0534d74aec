/*
 * Checks a MailUser's settings by logging in over POP3 and then sending a real test email over
 * SMTP. Each protocol is tested only if configured. Progress and the final outcome are reported to
 * an IProcessMaster. Expected failures are wrapped in MUTException with a readable message, which
 * BeginTest passes on as a failed result.
 */
using System;
using System.Net.Mail;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Mail
{
    public class MailUserTest
    {
        /// <summary>
        /// Marks failures whose message is meant to be shown as the final result text.
        /// </summary>
        private class MUTException : Exception
        {
            public MUTException(string message) : base(message) { }
            public MUTException(string message, Exception innerException) : base(message, innerException) { }
        }
        
        private MailUser _mailUser;
        private string _testRecipient;

        private IProcessMaster _pm;

        public MailUserTest(MailUser mailUser, string testRecipient)
        {
            _mailUser = mailUser;
            _testRecipient = testRecipient;
        }
        
        /// <summary>
        /// Takes an object rather than IProcessMaster; anything else makes the cast throw before
        /// any test runs.
        /// </summary>
        public void BeginTest(object processMaster)
        {
            // Must be set first, since UpdateProgress and ProcessComplete both use it.
            _pm = (IProcessMaster)processMaster;

            try
            {
                // POP3 runs before SMTP, giving progress steps of 10 and 20, then 50 and 65.
                if (_mailUser.Pop3Configured)
                    TestPop3();

                if (_mailUser.SmtpConfigured)
                    TestSmtp();

                ProcessComplete(true, String.Format("Tests were completed successfully. A test email was sent to {0}.", _testRecipient));
            }
            catch (MUTException e)
            {
                ProcessComplete(false, e.Message);
            }
        }
        
        private void TestPop3()
        {
            var client = new Pop3Client(_mailUser);

            // Connecting
            UpdateProgress(10, "Connecting to the incoming mail server.");
            try
            {
                // Only MailException from the POP3 client is turned into a readable failure; any
                // other exception propagates out of BeginTest.
                client.Connect();
            }
            catch (MailException e)
            {
                throw new MUTException(String.Format("Could not connect to the incoming mail server. {0}", e.Message), e);
            }

            // Logging in
            UpdateProgress(20, "Logging in to the incoming mail server.");
            try
            {
                client.Login();
            }
            catch (MailException e)
            {
                throw new MUTException(String.Format("Could not login to the incoming mail server. {0}", e.Message));
            }

            // Reached only after a successful login.
            client.Disconnect();
        }

        private void TestSmtp()
        {
            var smtpClient = new SmtpClient(_mailUser.SmtpServer, _mailUser.SmtpPort);
            smtpClient.UseDefaultCredentials = false;
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtpClient.Credentials = new NetworkCredential(_mailUser.Address, _mailUser.Password);
            // Allows up to 20 seconds for the send.
            smtpClient.Timeout = 20000;
            smtpClient.EnableSsl = _mailUser.SmtpUseSsl;

            // Creating test message
            var message = new MailMessage();
            message.Subject = String.Format("Test email at {0}", DateTime.Now);
            message.Body = String.Format("This was a test email sent by the WCP Configurator.");
            message.IsBodyHtml = false;
            message.BodyEncoding = Encoding.UTF8;
            message.SubjectEncoding = Encoding.UTF8;

            try
            {
                // Uses the bare address with no display name.
                message.From = new MailAddress(_mailUser.Address);
            }
            catch
            {
                throw new MUTException("The WCP Server email address is not valid.");
            }

            try
            {
                message.To.Add(_testRecipient);
            }
            catch
            {
                throw new MUTException("The test recipient email address is not valid.");
            }

            // Connecting
            UpdateProgress(50, "Connecting to outgoing mail server.");
            try
            {
                // A raw TCP connect first separates an unreachable server from login or sending
                // failures, and the socket is closed right away. The 5000 ms timeouts cover reads
                // and writes, not Connect itself.
                var client = new TcpClient();
                client.ReceiveTimeout = 5000;
                client.SendTimeout = 5000;
                client.Connect(_mailUser.SmtpServer, _mailUser.SmtpPort);
                client.Close();
            }
            catch (Exception e)
            {
                throw new MUTException(String.Format("Failed to connect to outgoing mail server at {0}:{1}", _mailUser.SmtpServer, _mailUser.SmtpPort), e);
            }
            
            // Logging in
            UpdateProgress(65, "Logging in to the outgoing mail server and sending a test email.");
            try
            {
                // Sends synchronously, so any failure surfaces here. The more specific
                // SmtpFailedRecipientsException catch must come before the general one.
                smtpClient.Send(message);
            }
            catch (SmtpFailedRecipientsException)
            {
                throw new MUTException(String.Format("The test email could not be sent to recipient {0}.", _testRecipient));
            }
            catch (Exception e)
            {
                throw new MUTException(String.Format("Either logging in or sending the email has failed. ({0})", e.Message));
            }
        }

        /// <summary>
        /// Sets the description before the percentage, passing null as the second progress
        /// argument.
        /// </summary>
        private void UpdateProgress(int percentage, string description)
        {
            _pm.UpdateDescription(description);
            _pm.UpdateProgress(percentage, null);
        }

        private void ProcessComplete(bool result, string description)
        {
            _pm.ProcessComplete(result, description);
        }
    }
}
