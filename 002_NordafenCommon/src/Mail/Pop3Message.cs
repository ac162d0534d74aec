/*
 * Turns the text of one retrieved message into a Pop3Message. It joins the lines with CRLF, parses
 * them as MIME, and copies the To, From, Date, Message-ID and Subject headers plus the first
 * text/plain body it finds. Instances come from Parse, since the constructor and setters are
 * internal.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace Nordafen.Common.Mail
{
    /// <summary>
    /// One email returned by the POP3 server.
    /// </summary>
    public class Pop3Message
    {
        public MailAddress From { get; internal set; }
        public MailAddress To { get; internal set; }
        public string Subject { get; internal set; }
        public string Body { get; internal set; }
        public string Id { get; internal set; }
        public DateTime SentTime { get; internal set; }
        public int Size { get; internal set; }

        // Force construction via Parse
        internal Pop3Message() { }

        public static Pop3Message Parse(IEnumerable<string> lines) {
            return Pop3Message.Parse(String.Join("\r\n", lines));
        }

        public static Pop3Message Parse(string messageData) {
            var mimeDoc = new MimeMessage(messageData);
            var headers = mimeDoc.RootNode.Headers;

            Pop3Message email = new Pop3Message();
            // Only the first value of each header is used. Address and date text go through
            // MailHelper.
            email.To = MailHelper.ParseAddress(headers.GetHeaders("To")[0]);
            email.From = MailHelper.ParseAddress(headers.GetHeaders("From")[0]);
            email.SentTime = MailHelper.ParseDate(headers.GetHeaders("Date")[0]);
            email.Id = headers.GetHeaders("Message-ID")[0];
            email.Subject = headers.GetHeaders("Subject")[0];

            // A message with no text/plain part is rejected even when all its headers parsed.
            var textPlainNode = FindTextPlainNode(mimeDoc.RootNode);
            if (textPlainNode == null) {
                throw new MailException("Could not find the text/plain part of the email");
            }
            email.Body = textPlainNode.Body;

            return email;
        }

        /// <summary>
        /// Searches depth-first in part order and returns the first leaf whose ContentType equals
        /// "text/plain" exactly, with case counted.
        /// </summary>
        private static MimeLeafNode FindTextPlainNode(MimeNode node) {
            if (node is MimeLeafNode) {
                MimeLeafNode leafNode = node as MimeLeafNode;
                if (leafNode.ContentType == "text/plain") {
                    return leafNode;
                }
            }
            else if (node is MimeMultipartNode) {
                MimeMultipartNode multipartNode = node as MimeMultipartNode;
                foreach (MimeNode child in multipartNode.Parts) {
                    MimeLeafNode leafNode = FindTextPlainNode(child);
                    if (leafNode != null) {
                        return leafNode;
                    }
                }
            }
            return null;
        }
    }
}
