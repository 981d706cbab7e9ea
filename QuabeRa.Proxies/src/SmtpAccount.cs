/*
 * Specializes AccountBase for SMTP. Host, credentials, port and SSL map onto MailMan's SMTP
 * settings. SendEmail connects on demand and then sends a wrapped EmailMessage through the shared
 * MailMan.
 */
using Chilkat;
using System;
using QuabeRa.Utils.Extensions;


namespace QuabeRa.Proxies
{
    public class SmtpAccount : AccountBase
    {
        #region Properties

        public string Host
        {
            get { return account.SmtpHost; }
            set { account.SmtpHost = value; }
        }

        public string UserName
        {
            get { return account.SmtpUsername; }
            set { account.SmtpUsername = value; }
        }

        public string Password
        {
            get { return account.SmtpPassword; }
            set { account.SmtpPassword = value; }
        }

        public override int Port
        {
            get { return account.SmtpPort; }
            set { account.SmtpPort = value; }
        }

        public bool Ssl
        {
            get { return account.SmtpSsl; }
            set { account.SmtpSsl = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connects only when no session is open and throws an Exception carrying Chilkat's error
        /// text if that fails. Otherwise it returns the send result.
        /// </summary>
        public bool SendEmail(EmailMessage email)
        {
            if (!IsConnected)
            {
                if (!account.SmtpConnect())
                {
                    throw new Exception(account.LastErrorText);
                }
            }

            // When the host is exactly smtp.gmail.com, SSL is forced on, and port 465 is filled in
            // only if the port is still 0. These settings are changed after the connect step
            // above.
            if (Host == "smtp.gmail.com")
            {
                account.SmtpSsl = true;
                if (account.SmtpPort == 0)
                {
                    account.SmtpPort = 465;
                }
            }

            return account.SendEmail((Email)email.EmailProxy);
        }

        #endregion

        #region Connection

        public bool CloseConnection()
        {
            return account.CloseSmtpConnection();
        }

        public bool IsConnected
        {
            get { return account.IsSmtpConnected; }
        }

        #endregion
    }
}
