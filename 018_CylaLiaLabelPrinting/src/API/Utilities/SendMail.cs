using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Models;
using System;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;

namespace CylaLia.LabelPrinting.API.Utilities
{
    class SendMail
    {
        private Email mail;
        private EmailAccountTR emailAccount;
        private string attachmentFilePath;

        public string AttachmentFilePath
        {
            get { return attachmentFilePath; }
            set { attachmentFilePath = value; }
        }

        public SendMail(Email mail, EmailAccountTR emailAccount)
        {
            this.mail = mail;
            this.emailAccount = emailAccount;
        }

        public void Send()
        {
            // The account address is also the SMTP login name.
            MailAddress fromAddress = new MailAddress(emailAccount.Email, "");
            String fromPassword = emailAccount.Password;
            String subject = NormalizeSubject(mail.MSubject);
            String body = mail.MBody;

            SmtpClient client = new SmtpClient
            {
                Host = emailAccount.Server,
                Port = int.Parse(emailAccount.ServerPort),
                EnableSsl = (emailAccount.EnableSsl == "Y"),
                DeliveryMethod = SmtpDeliveryMethod.Network,
                Credentials = new NetworkCredential(fromAddress.Address, fromPassword),
                Timeout = 50000
            };

            Attachment messageAttachment = null;
            if (!String.IsNullOrEmpty(AttachmentFilePath)) {
                // Throws here when the file does not exist, before any message is built.
                messageAttachment = new Attachment(AttachmentFilePath);
            }

            using (var message = new MailMessage())
            {
                message.From = fromAddress;
                message.Subject = subject;
                message.Body = body;
                message.IsBodyHtml = LooksLikeHtml(body);
                AddAddresses(message.To, mail.MTo);
                AddAddresses(message.CC, mail.MCC);
                if (messageAttachment != null)
                {
                    message.Attachments.Add(messageAttachment);
                }

                client.Send(message);
                };            
        }

        // The To and CC columns may each hold one or several addresses
        // separated by ';', ',' or line breaks; each one is added as its own
        // mailbox.
        internal static void AddAddresses(MailAddressCollection collection, string addresses)
        {
            if (string.IsNullOrWhiteSpace(addresses)) return;
            // Empty pieces from adjacent separators, such as ";;" or "\r\n", are dropped; a
            // malformed address throws from MailAddress.
            foreach (var raw in addresses.Split(new[] { ';', ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var address = raw.Trim();
                if (address.Length > 0)
                    collection.Add(new MailAddress(address, ""));
            }
        }

        // A mail subject may not contain line breaks, so every run of
        // whitespace that contains a line break is collapsed to a single
        // space. Other whitespace is kept as typed.
        internal static string NormalizeSubject(string subject)
        {
            if (subject == null) return null;
            // For example "Order\r\n  42" becomes "Order 42"; the outer Trim also strips leading
            // and trailing whitespace.
            return System.Text.RegularExpressions.Regex.Replace(subject, @"[ \t]*[\r\n]+[ \t]*", " ").Trim();
        }

        // A body that contains HTML tags is sent as an HTML body; any other
        // body is sent as plain text.
        private static bool LooksLikeHtml(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return false;
            // Matches a tag opening or closing with a letter, e.g. "<p>" or "</ b>"; a bare "a <
            // b" stays plain text.
            return System.Text.RegularExpressions.Regex.IsMatch(text, @"<\s*/?\s*[a-zA-Z][^>]*>");
        }
    }
}
