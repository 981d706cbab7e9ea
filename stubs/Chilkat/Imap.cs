// Stand-in for Chilkat: an IMAP session over MailKit's ImapClient: login, mailboxes, raw search
// text, fetches that carry each message's UID, flags, copy, append and expunge.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;

namespace Chilkat
{
    public class Imap : MailComponent
    {
        private const string UidHeader = "ckx-imap-uid";
        private readonly ResponseLog log = new ResponseLog();
        private readonly ImapClient client;
        private IMailFolder folder;

        public Imap()
        {
            client = new ImapClient(log);
        }

        /// <summary>0 takes 993 with SSL, else 143.</summary>
        public int Port { get; set; }

        public bool Ssl { get; set; }

        /// <summary>The last line the server answered.</summary>
        public string LastResponse
        {
            get { return log.Last; }
        }

        public int NumMessages
        {
            get { return folder == null ? 0 : folder.Count; }
        }

        public string SelectedMailbox
        {
            get { return folder == null ? null : folder.FullName; }
        }

        #region Connection

        public bool Connect(string host)
        {
            return Try(() =>
            {
                client.ProxyClient = Proxy();
                client.Connect(host, Port != 0 ? Port : Ssl ? 993 : 143, Ssl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
            });
        }

        public bool Login(string username, string password)
        {
            return Try(() => client.Authenticate(username, password));
        }

        public bool Disconnect()
        {
            folder = null;
            return Try(() => client.Disconnect(true));
        }

        #endregion

        #region Mailboxes

        public bool SelectMailbox(string name)
        {
            return Try(() =>
            {
                IMailFolder selected = Folder(name);
                selected.Open(FolderAccess.ReadWrite);
                folder = selected;
            });
        }

        public bool CloseMailbox(string name)
        {
            return Selected(() =>
            {
                if (!string.Equals(folder.FullName, Folder(name).FullName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException("Mailbox is not selected: " + name);
                }
                folder.Close(false);
                folder = null;
            });
        }

        public bool CreateMailbox(string name)
        {
            return Try(() => client.GetFolder(client.PersonalNamespaces[0]).Create(name, true));
        }

        public bool DeleteMailbox(string name)
        {
            return Try(() => Folder(name).Delete());
        }

        public bool RenameMailbox(string name, string newName)
        {
            return Try(() =>
            {
                IMailFolder renamed = Folder(name);
                renamed.Rename(renamed.ParentFolder, newName);
            });
        }

        private IMailFolder Folder(string name)
        {
            return string.Equals(name, "Inbox", StringComparison.OrdinalIgnoreCase) ? client.Inbox : client.GetFolder(name);
        }

        #endregion

        #region Messages

        /// <summary>
        /// Sends the criteria as the IMAP search text; answers UIDs or sequence numbers, or null when
        /// the search fails.
        /// </summary>
        public MessageSet Search(string criteria, bool uid)
        {
            MessageSet set = new MessageSet { HasUids = uid };
            bool success = Selected(() =>
            {
                IList<UniqueId> uids = ((ImapFolder)folder).Search(criteria).UniqueIds;
                IEnumerable<int> ids = uid ? uids.Select(u => (int)u.Id)
                    : folder.Fetch(uids, MessageSummaryItems.UniqueId).Select(m => m.Index + 1);
                foreach (int id in ids)
                {
                    set.InsertId(id);
                }
            });
            return success ? set : null;
        }

        /// <summary>Fetches the messages; each carries its UID in the ckx-imap-uid header.</summary>
        public EmailBundle FetchBundle(MessageSet set)
        {
            EmailBundle bundle = new EmailBundle();
            bool success = Selected(() =>
            {
                foreach (UniqueId uid in Uids(set))
                {
                    MimeKit.MimeMessage message = folder.GetMessage(uid);
                    message.Headers.Replace(UidHeader, uid.Id.ToString());
                    bundle.Add(new Email(message));
                }
            });
            return success ? bundle : null;
        }

        /// <summary>Sets (value 1) or clears a flag by name, e.g. SEEN or DELETED, on a fetched message.</summary>
        public bool SetMailFlag(Email email, string flagName, int value)
        {
            return Selected(() =>
            {
                UniqueId uid = Uid(email);
                MessageFlags flag = Flag(flagName);
                StoreFlagsRequest request = new StoreFlagsRequest(value != 0 ? StoreAction.Add : StoreAction.Remove, flag) { Silent = true };
                if (flag == MessageFlags.None)
                {
                    request.Keywords.Add(flagName);
                }
                folder.Store(uid, request);
            });
        }

        /// <summary>Answers 1 when the flag is set, 0 when not, -1 on failure.</summary>
        public int GetMailFlag(Email email, string flagName)
        {
            int value = -1;
            Selected(() =>
            {
                IMessageSummary summary = folder.Fetch(new[] { Uid(email) }, MessageSummaryItems.Flags).Single();
                MessageFlags flag = Flag(flagName);
                bool set = flag == MessageFlags.None ? summary.Keywords.Contains(flagName) : (summary.Flags.Value & flag) != 0;
                value = set ? 1 : 0;
            });
            return value;
        }

        public bool Copy(int id, bool uid, string mailbox)
        {
            MessageSet set = new MessageSet { HasUids = uid };
            set.InsertId(id);
            return CopyMultiple(set, mailbox);
        }

        public bool CopyMultiple(MessageSet set, string mailbox)
        {
            return Selected(() => folder.CopyTo(Uids(set), Folder(mailbox)));
        }

        public bool AppendMail(string mailbox, Email email)
        {
            return Try(() => Folder(mailbox).Append(email.ToMime()));
        }

        public bool Expunge()
        {
            return Selected(() => folder.Expunge());
        }

        private bool Selected(Action job)
        {
            return folder == null ? Fail("No mailbox is selected.") : Try(job);
        }

        private IList<UniqueId> Uids(MessageSet set)
        {
            if (set.HasUids)
            {
                return set.Ids.Select(id => new UniqueId((uint)id)).ToList();
            }
            return folder.Fetch(set.Ids.Select(id => id - 1).ToList(), MessageSummaryItems.UniqueId).Select(m => m.UniqueId).ToList();
        }

        private static UniqueId Uid(Email email)
        {
            uint uid;
            if (!uint.TryParse(email.GetHeaderField(UidHeader), out uid))
            {
                throw new InvalidOperationException("The message was not fetched by IMAP: it has no " + UidHeader + " header.");
            }
            return new UniqueId(uid);
        }

        /// <summary>The system flag a name such as SEEN or \Deleted means, or None for a keyword.</summary>
        private static MessageFlags Flag(string name)
        {
            MessageFlags flag;
            string plain = name.TrimStart('\\');
            return plain != "None" && Enum.TryParse(plain, true, out flag) ? flag : MessageFlags.None;
        }

        #endregion

        public override void Dispose()
        {
            client.Dispose();
        }

        /// <summary>Keeps the last line the server sent.</summary>
        private class ResponseLog : IProtocolLogger
        {
            private string pending = string.Empty;

            public string Last { get; private set; } = string.Empty;

            public IAuthenticationSecretDetector AuthenticationSecretDetector { get; set; }

            public void LogConnect(Uri uri)
            {
            }

            public void LogClient(byte[] buffer, int offset, int count)
            {
            }

            public void LogServer(byte[] buffer, int offset, int count)
            {
                string[] lines = (pending + Encoding.UTF8.GetString(buffer, offset, count)).Split('\n');
                pending = lines[lines.Length - 1];
                if (lines.Length > 1)
                {
                    Last = lines[lines.Length - 2].TrimEnd('\r');
                }
            }

            public void Dispose()
            {
            }
        }
    }
}
