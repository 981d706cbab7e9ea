/*
 * Drives an IMAP session through one Chilkat Imap object. Set Host, Username and Password, plus
 * Port, Ssl or proxy settings, first; Connect then connects, logs in and selects Inbox. Every
 * search method runs a UID search and funnels the resulting set through GetEmails, which fetches a
 * bundle and wraps each message as an EmailMessage. Flag, copy and delete calls act on messages
 * from those searches. Copy and delete rely on the UID header that each fetched message carries
 * and work in the currently selected mailbox. ImapKeys supplies IMAP keyword strings through
 * Description attributes.
 */
using Chilkat;
using System.ComponentModel;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Proxies
{
    public class ImapAccount
    {
        /// <summary>
        /// Holds the connection, the selected mailbox and the last error. Connect must therefore
        /// succeed before any search, flag or mailbox call.
        /// </summary>
        private Imap account;
        /// <summary>
        /// Header in which each fetched Email carries its server UID. GetUid parses it so that Copy
        /// and CopyMultiple can address messages by UID.
        /// </summary>
        private const string UidHeader = "ckx-imap-uid";

        public ImapAccount()
        {
            account = new Imap();
            if (!account.IsUnlocked())
            {
                account.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
            }
        }

        #region Properties

        /// <summary>
        /// Host, Username and Password are kept here, not on the Imap object, and are read only
        /// when Connect runs. Changing them later has no effect until the next Connect.
        /// </summary>
        public string Host { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public int Port
        {
            get { return account.Port; }
            set { account.Port = value; }
        }

        public bool Ssl
        {
            get { return account.Ssl; }
            set { account.Ssl = value; }
        }

        /// <summary>
        /// Error text from the most recent Chilkat call on this Imap object. It is useful after any
        /// method here returns false or null.
        /// </summary>
        public string LastError
        {
            get { return account.LastErrorText; }
        }

        public string LastResponse
        {
            get { return account.LastResponse; }
        }

        /// <summary>
        /// Chilkat's message count for the mailbox selected through SelectMailbox.
        /// </summary>
        public int MessageCount
        {
            get { return account.NumMessages; }
        }

        #endregion
        
        #region Connection

        /// <summary>
        /// Returns false as soon as the connect or the login fails, and the later steps do not run.
        /// After a successful login, Inbox is selected but its result is not returned, so true
        /// means logged in, not that Inbox is open.
        /// </summary>
        public bool Connect()
        {
            bool success = account.Connect(Host);
            if (!success)
            {
                return success;
            }

            success = account.Login(Username, Password);

            if (success)
            {
                SelectMailbox("Inbox");
            }
            return success;
        }

        public bool Disconnect()
        {
            return account.Disconnect();
        }

        #endregion

        #region Get Emails

        public EmailCollection GetUnreadEmails()
        {
            // Passing true makes Search return UIDs, which matches the UID-based copies later. NOT
            // SEEN matches messages without the \Seen flag.
            MessageSet messages = account.Search("NOT SEEN", true);
            if (messages == null)
            {
                return null;
            }
            return GetEmails(messages);
        }

        public EmailCollection GetAllEmails()
        {
            MessageSet messages = account.Search("ALL", true);
            if (messages == null)
            {
                return null;
            }
            return GetEmails(messages);
        }

        /// <summary>
        /// filter is sent as raw IMAP search criteria, for example "UNSEEN SUBJECT report".
        /// </summary>
        public EmailCollection SearchEmails(string filter)
        {
            MessageSet messages = account.Search(filter, true);
            if (messages == null)
            {
                return null;
            }
            return GetEmails(messages);
        }

        /// <summary>
        /// An empty filter returns an empty collection without contacting the server, whereas a
        /// failed search returns null. SearchFilter joins its terms with spaces, so every term must
        /// match.
        /// </summary>
        public EmailCollection SearchEmails(SearchFilter filter)
        {
            string criteria = filter.GetCriteria();
            if (!string.IsNullOrEmpty(criteria))
            {
                MessageSet messages = account.Search(criteria, true);
                if (messages == null)
                {
                    return null;
                }
                return GetEmails(messages);
            }
            return new EmailCollection();
        }

        private EmailCollection GetEmails(MessageSet messageSet)
        {
            EmailCollection collection = new EmailCollection();
            // Fetches every message in the set in a single request, and each result keeps the UID
            // header that GetUid depends on. A failed fetch returns null, as a failed search does.
            EmailBundle savedEmails = account.FetchBundle(messageSet);
            if (savedEmails == null)
            {
                return null;
            }
            // Messages keep the bundle's order. An empty bundle gives an empty collection, not
            // null.
            for (int i = 0; i < savedEmails.MessageCount; i++)
            {
                collection.Add(new EmailMessage(savedEmails.GetEmail(i)));
            }

            return collection;
        }

        /// <summary>
        /// Seen resolves to the string "SEEN" through its Description, and the value 1 sets the
        /// flag.
        /// </summary>
        public bool SetEmailFlagSeen(EmailMessage email)
        {
            return SetEmailFlag(email, ImapKeys.Seen.GetDescription(), 1);
        }

        /// <summary>
        /// The cast requires the EmailMessage to wrap a Chilkat Email, which every constructor
        /// shown does.
        /// </summary>
        public bool SetEmailFlag(EmailMessage email, string flagName, int value)
        {
            return account.SetMailFlag((Email)email.EmailProxy, flagName, value);
        }

        public int GetEmailFlagValue(EmailMessage email, string flagName)
        {
            return account.GetMailFlag((Email)email.EmailProxy, flagName);
        }

        #endregion

        #region Mailbox Manipulation

        /// <summary>
        /// The second argument, true, makes Copy treat the number as a UID. GetUid throws if the
        /// message has no usable UID header.
        /// </summary>
        public bool CopyEmailToMailbox(EmailMessage email, string toMailbox)
        {
            return account.Copy(GetUid(email), true, toMailbox);
        }

        /// <summary>
        /// Uploads the whole message into toMailbox instead of copying by UID, so no UID header is
        /// needed.
        /// </summary>
        public bool AddEmailToMailbox(EmailMessage email, string toMailbox)
        {
            return account.AppendMail(toMailbox, (Email)email.EmailProxy);
        }

        /// <summary>
        /// Gathers all UIDs into one set and copies them with a single call. A message without a
        /// parsable UID throws before anything is copied, and an empty collection yields an empty
        /// set.
        /// </summary>
        public bool CopyEmailsToMailbox(EmailCollection emails, string toMailbox)
        {
            MessageSet messages = new MessageSet();
            foreach (EmailMessage email in emails)
            {
                messages.InsertId(GetUid(email));
            }
            return account.CopyMultiple(messages, toMailbox);
        }

        #endregion

        #region Deleting Emails

        /// <summary>
        /// Flags the message \Deleted and, only if that succeeds, expunges the selected mailbox.
        /// The expunge also removes any other messages already flagged as deleted there.
        /// </summary>
        public bool DeleteEmail(EmailMessage email)
        {
            bool success = SetDeleteFlag(email);
            if (success)
            {
                success = account.Expunge();
            }
            return success;
        }

        /// <summary>
        /// Stops at the first flag failure and returns false without expunging, which leaves the
        /// earlier messages flagged but still present. For an empty collection the loop never runs
        /// and the mailbox is still expunged.
        /// </summary>
        public bool DeleteEmails(EmailCollection emails)
        {
            bool success = false;
            foreach (EmailMessage email in emails)
            {
                success = SetDeleteFlag(email);
                if (!success)
                {
                    return success;
                }
            }
            return account.Expunge();
        }

        private bool SetDeleteFlag(EmailMessage email)
        {
            return SetEmailFlag(email, ImapKeys.Deleted.GetDescription(), 1);
        }

        #endregion

        #region Email Headers

        /// <summary>
        /// int.Parse throws when the header text is missing, is not numeric, or exceeds
        /// Int32.MaxValue.
        /// </summary>
        private int GetUid(EmailMessage email)
        {
            return int.Parse(email.GetHeaderField(UidHeader));
        }

        #endregion

        #region Mailbox Management

        /// <summary>
        /// Every later search, fetch, flag, copy and expunge acts on the mailbox selected here.
        /// </summary>
        public bool SelectMailbox(string name)
        {
            return account.SelectMailbox(name);
        }


        public string GetSelectedMailbox()
        {
            return account.SelectedMailbox;
        }

        public bool CreateMailbox(string name)
        {
            return account.CreateMailbox(name);
        }

        public bool DeleteMailbox(string name)
        {
            return account.DeleteMailbox(name);
        }

        public bool RenameMailbox(string currentName, string newName)
        {
            return account.RenameMailbox(currentName, newName);
        }

        public bool CloseMailbox(string name)
        {
            return account.CloseMailbox(name);
        }

        #endregion

        /// <summary>
        /// The proxy properties write straight to the Imap object, so Connect uses whatever values
        /// they hold when it runs.
        /// </summary>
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

        /// <summary>
        /// Each Description string is the IMAP keyword, read through GetDescription. In this file
        /// only Seen and Deleted are read, as flag names.
        /// </summary>
        public enum ImapKeys
        {
            [Description("ALL")]
            All,
            [Description("ANSWERED")]
            Answered,
            [Description("BCC")]
            BCC,
            [Description("BEFORE")]
            Before,
            [Description("BODY")]
            Body,
            [Description("CC")]
            CC,
            [Description("DELETED")]
            Deleted,
            [Description("DRAFT")]
            Draft,
            [Description("FLAGGED")]
            Flagged,
            [Description("FROM")]
            From,
            [Description("HEADER")]
            Header,
            [Description("Keyword")]
            Keyword,
            [Description("LARGER")]
            Larger,
            [Description("NEW")]
            New,
            [Description("NOT")]
            Not,
            [Description("OLD")]
            Old,
            [Description("ON")]
            On,
            [Description("OR")]
            Or,
            [Description("RECENT")]
            Recent,
            [Description("SEEN")]
            Seen,
            [Description("SENTBEFORE")]
            SentBefore,
            [Description("SENTON")]
            SentOn,
            [Description("SENTSINCE")]
            SentSince,
            [Description("SINCE")]
            Since,
            [Description("SMALLER")]
            Smaller,
            [Description("SUBJECT")]
            Subject,
            [Description("TEXT")]
            Text,
            [Description("TO")]
            To,
            [Description("UID")]
            Uid,
            [Description("UNANSWERED")]
            Unanswered,
            [Description("UNDELETED")]
            Undeleted,
            [Description("UNDRAFT")]
            Undraft,
            [Description("UNFLAGGED")]
            Unflagged,
            [Description("UNKEYWORD")]
            Unkeyword,
            [Description("UNSEEN")]
            Unseen,
        }
    }
}
