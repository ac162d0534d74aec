/*
 * Builds a plain-text UTF-8 message from the configured sender to one or more recipients and hands
 * it to a new SmtpClient for asynchronous delivery. SendEmail passes the message as the send's
 * user state, so OnSendComplete can read its subject and recipients from the completion event.
 * OnSendComplete then logs the outcome and disposes both the message and the client. Results are
 * reported as text through the DebugMessage event; a bad sender or recipient address is dropped
 * silently.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Mail
{
    public class EmailSender
    {
        public EmailSenderConfig Cfg { get; private set; }

        /// <summary>
        /// Log raises this only when a handler is attached, so with no subscribers every success
        /// and failure message is lost.
        /// </summary>
        public event EventHandler<EventArgs<string>> DebugMessage;

        public EmailSender(EmailSenderConfig config)
        {
            Cfg = config;
        }

        private void Log(string message)
        {
            if (DebugMessage != null)
            {
                DebugMessage(this, new EventArgs<string>(message));
            }
        }

        public void SendEmail(string toAddress, string subject, string body, Attachment attachment = null)
        {
            SendEmail(new List<string> { toAddress }, subject, body, attachment);
        }

        public void SendEmail(IEnumerable<string> toAddresses, string subject, string body, Attachment attachment = null)
        {
            var message = new MailMessage();

            try
            {
                // If the configured sender is rejected by MailAddress, the method returns without
                // sending or logging anything.
                message.From = new MailAddress(Cfg.EmailAddress, Cfg.DisplayName);
            }
            catch
            {
                // Invalid from address
                return;
            }

            message.Subject = subject;
            message.Body = body;
            message.IsBodyHtml = false;
            message.BodyEncoding = Encoding.UTF8;
            message.SubjectEncoding = Encoding.UTF8;

            if (attachment != null)
                message.Attachments.Add(attachment);

            foreach (var to in toAddresses)
            {
                try
                {
                    // Count() includes entries that later fail to parse, so with two addresses
                    // where one is invalid and UseBCC set, the valid one still goes to Bcc rather
                    // than To.
                    if (toAddresses.Count() > 1 && Cfg.UseBCC)
                        message.Bcc.Add(to);
                    else
                        message.To.Add(to);
                }
                catch
                {
                    // Invalid address or no address in string
                }
            }
            
            // Each call gets its own client because OnSendComplete disposes the client that raised
            // the event.
            var smtp = new SmtpClient(Cfg.ServerAddress, Cfg.ServerPort)
            {
                UseDefaultCredentials = false,
                DeliveryMethod = SmtpDeliveryMethod.Network,
                Credentials = new NetworkCredential(Cfg.EmailAddress, Cfg.Password),
                Timeout = Cfg.SendTimeoutMs,
                EnableSsl = Cfg.UseSSL,
            };

            smtp.SendCompleted += OnSendComplete;

            // Any exception thrown synchronously by SendAsync is logged here and not rethrown.
            try
            {
                // The message is passed as userState so OnSendComplete can recover it from
                // e.UserState.
                smtp.SendAsync(message, message);
            }
            catch (Exception ex)
            { 
                // Email was invalid
                Log(String.Format("Email \"{0}\" to {1} failed: {2}", message.Subject, String.Join(", ", GetRecipients(message).ToArray()), ex.Message));
                // Disposing here mirrors the cleanup OnSendComplete does on the asynchronous path.
                message.Dispose();
                smtp.Dispose();
            }
        }
        
        /// <summary>
        /// A cancelled send logs nothing, but the message and client are still disposed.
        /// </summary>
        private void OnSendComplete(object sender, AsyncCompletedEventArgs e)
        {
            var message = (MailMessage)e.UserState;

            if (e.Cancelled)
            {
            }
            else if (e.Error != null)
            {
                Log(String.Format("Email \"{0}\" to {1} failed: {2}", message.Subject, String.Join(", ", GetRecipients(message).ToArray()), e.Error.Message));
            }
            else
            {
                Log(String.Format("Email \"{0}\" was sent to {1}", message.Subject, String.Join(", ", GetRecipients(message).ToArray())));
            }

            message.Dispose();
            (sender as SmtpClient).Dispose();
        }

        /// <summary>
        /// Yields To, then CC, then Bcc addresses in that order; SendEmail never fills CC, so that
        /// list is empty for its messages.
        /// </summary>
        private static IEnumerable<string> GetRecipients(MailMessage message)
        {
            foreach (var addreses in new[] { message.To, message.CC, message.Bcc })
            {
                foreach (var address in addreses)
                {
                    yield return address.Address;
                }
            }
        }
    }

    /// <summary>
    /// Derives from SmtpException, so a catch for SmtpException also catches it; MailUserTest
    /// catches it from Pop3Client calls.
    /// </summary>
    public class MailException : SmtpException
    {
        public MailException(string message)
            : base(message)
        {
        }
    }
}
