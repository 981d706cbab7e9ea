/*
 * Wraps one Chilkat MailMan so that subclasses share a single mail object. The constructor creates
 * the object and unlocks it when needed. Each property then reads or writes the matching MailMan
 * setting directly, so a value set here applies to the next call that uses the object. Port is
 * virtual so that a subclass can point it at a different MailMan port setting.
 */
using Chilkat;
using System;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Proxies
{
    public abstract class AccountBase
    {
        /// <summary>
        /// Created in the constructor and never reassigned, so every property here and every
        /// subclass member act on the same MailMan instance.
        /// </summary>
        protected MailMan account;

        public AccountBase()
        {
            account = new MailMan();
            // Unlocking runs only when the component reports it is not already unlocked. The bool
            // returned by UnlockComponent is written to the console, and nothing else reads it.
            if (!account.IsUnlocked())
            {
                Console.Write(account.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE"));
            }
        }

        #region Properties

        /// <summary>
        /// SmtpAccount overrides this property so that it reads and writes SmtpPort instead of
        /// MailPort.
        /// </summary>
        public virtual int Port
        {
            get { return account.MailPort; }
            set { account.MailPort = value; }
        }

        public string SocksHost
        {
            get { return account.SocksHostname; }
            set { account.SocksHostname = value; }
        }

        public int SocksPort
        {
            get { return account.SocksPort; }
            set { account.SocksPort = value; }
        }

        public string SocksUsername
        {
            get { return account.SocksUsername; }
            set { account.SocksUsername = value; }
        }

        public string SocksPassword
        {
            get { return account.SocksPassword; }
            set { account.SocksPassword = value; }
        }

        public int SocksVersion
        {
            get { return account.SocksVersion; }
            set { account.SocksVersion = value; }
        }

        public string HttpProxyHost
        {
            get { return account.HttpProxyHostname; }
            set { account.HttpProxyHostname = value; }
        }

        public string HttpProxyUsername
        {
            get { return account.HttpProxyUsername; }
            set { account.HttpProxyUsername = value; }
        }

        public string HttpProxyPassword
        {
            get { return account.HttpProxyPassword; }
            set { account.HttpProxyPassword = value; }
        }

        public int HttpProxyPort
        {
            get { return account.HttpProxyPort; }
            set { account.HttpProxyPort = value; }
        }

        #endregion
    }
}
