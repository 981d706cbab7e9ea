// Stand-in for Chilkat: SMTP sending and the POP3 mailbox (count, copy, delete, UIDLs) over
// MailKit's SmtpClient and Pop3Client.
using System;
using System.Collections.Generic;
using System.Linq;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace Chilkat
{
    public class MailMan : MailComponent
    {
        private readonly SmtpClient smtp = new SmtpClient();
        private Pop3Client pop;

        #region SMTP

        public string SmtpHost { get; set; } = string.Empty;

        public string SmtpUsername { get; set; } = string.Empty;

        public string SmtpPassword { get; set; } = string.Empty;

        /// <summary>0 takes 465 with SSL, else 25.</summary>
        public int SmtpPort { get; set; }

        public bool SmtpSsl { get; set; }

        public bool IsSmtpConnected
        {
            get { return smtp.IsConnected; }
        }

        public bool SmtpConnect()
        {
            return Try(() =>
            {
                if (smtp.IsConnected)
                {
                    smtp.Disconnect(true);
                }
                smtp.ProxyClient = Proxy();
                smtp.Connect(SmtpHost, SmtpPort != 0 ? SmtpPort : SmtpSsl ? 465 : 25, SmtpSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
                if (!string.IsNullOrEmpty(SmtpUsername))
                {
                    smtp.Authenticate(SmtpUsername, SmtpPassword);
                }
            });
        }

        /// <summary>Sends to every To, CC and BCC address, connecting first when no connection is open.</summary>
        public bool SendEmail(Email email)
        {
            if (!smtp.IsConnected && !SmtpConnect())
            {
                return false;
            }
            return Try(() =>
            {
                MimeMessage message = email.ToMime();
                MailboxAddress sender = string.IsNullOrEmpty(email.BounceAddress) ? message.From.Mailboxes.First() : MailboxAddress.Parse(email.BounceAddress);
                smtp.Send(message, sender, message.To.Mailboxes.Concat(message.Cc.Mailboxes).Concat(message.Bcc.Mailboxes));
            });
        }

        public bool CloseSmtpConnection()
        {
            return Try(() => smtp.Disconnect(true));
        }

        #endregion

        #region POP3

        public string MailHost { get; set; } = string.Empty;

        /// <summary>0 takes 995 with SSL, else 110.</summary>
        public int MailPort { get; set; }

        public string PopUsername { get; set; } = string.Empty;

        public string PopPassword { get; set; } = string.Empty;

        public bool PopSsl { get; set; }

        public bool IsPop3Connected
        {
            get { return pop != null && pop.IsConnected; }
        }

        /// <summary>Answers -1 when the mailbox can't be reached.</summary>
        public int GetMailboxCount()
        {
            int count = -1;
            Pop(() => count = pop.Count);
            return count;
        }

        /// <summary>Copies every message, leaving them on the server; null when the mailbox can't be read.</summary>
        public EmailBundle CopyMail()
        {
            EmailBundle bundle = new EmailBundle();
            bool success = Pop(() =>
            {
                IList<string> uidls = pop.GetMessageUids();
                for (int i = 0; i < pop.Count; i++)
                {
                    MimeMessage message = pop.GetMessage(i);
                    message.Headers.Replace("X-UIDL", uidls[i]);
                    bundle.Add(new Email(message));
                }
            });
            return success ? bundle : null;
        }

        public StringArray GetUidls()
        {
            StringArray uidls = new StringArray();
            return Pop(() =>
            {
                foreach (string uidl in pop.GetMessageUids())
                {
                    uidls.Append(uidl);
                }
            }) ? uidls : null;
        }

        /// <summary>Deletes the message copied from this mailbox, found by the UIDL it was copied with.</summary>
        public bool DeleteEmail(Email email)
        {
            StringArray uidls = new StringArray();
            uidls.Append(email.GetHeaderField("X-UIDL"));
            return DeleteMultiple(uidls);
        }

        /// <summary>Deletes the messages by UIDL; they go when the session ends.</summary>
        public bool DeleteMultiple(StringArray uidls)
        {
            return Pop(() =>
            {
                IList<string> present = pop.GetMessageUids();
                for (int i = 0; i < uidls.Count; i++)
                {
                    int index = present.IndexOf(uidls.GetString(i));
                    if (index < 0)
                    {
                        throw new InvalidOperationException("No message with UIDL " + uidls.GetString(i));
                    }
                    pop.DeleteMessage(index);
                }
            });
        }

        /// <summary>
        /// Runs a POP3 job in a session of its own, ended with QUIT, so each job sees the mailbox as
        /// it is now and deletions take effect.
        /// </summary>
        private bool Pop(Action job)
        {
            return Try(() =>
            {
                using (pop = new Pop3Client { ProxyClient = Proxy() })
                {
                    pop.Connect(MailHost, MailPort != 0 ? MailPort : PopSsl ? 995 : 110, PopSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
                    pop.Authenticate(PopUsername, PopPassword);
                    job();
                    pop.Disconnect(true);
                }
            });
        }

        #endregion

        public override void Dispose()
        {
            smtp.Dispose();
        }
    }
}
