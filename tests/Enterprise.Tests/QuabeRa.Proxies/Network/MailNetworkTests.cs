/*
 * Runs one end-to-end test against the three local mail servers. It checks how wrong credentials
 * fail, empties the mailbox over POP3, sends one message over SMTP, and reads it back through
 * POP3. It then searches, flags, copies, files and deletes the message through IMAP. Every step
 * shares the state of tester's mailbox, so the order matters: the mailbox is emptied before the
 * count of 1 is checked, and the final POP3 count of 0 relies on the IMAP deletes.
 */
using System;
using System.IO;
using System.Linq;
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    /// <summary>
    /// SMTP sends into the sink, which delivers into tester's mailbox; POP3 and IMAP read it there
    /// </summary>
    public class MailNetworkTests
    {
        /// <summary>
        /// Pop3 and Imap share host, port and user and vary only the password, so each
        /// wrong-password check gets a fresh account.
        /// </summary>
        private static Pop3Account Pop3(string password)
        {
            return new Pop3Account { Host = LocalServers.Host, Port = LocalServers.Pop3, UserName = LocalServers.User, Password = password };
        }

        private static ImapAccount Imap(string password)
        {
            return new ImapAccount { Host = LocalServers.Host, Port = LocalServers.Imap, Username = LocalServers.User, Password = password };
        }

        [Fact]
        public void MailIsBuiltSentCountedSearchedFlaggedAndFiled()
        {
            // Checking all three servers first makes a missing server fail with the script hint,
            // not with a protocol error halfway through.
            LocalServers.Require(LocalServers.Smtp);
            LocalServers.Require(LocalServers.Pop3);
            LocalServers.Require(LocalServers.Imap);
            // Each API reports a failed login in its own way: EmailCount returns -1,
            // GetEmailsByDate returns null and Connect returns false.
            Assert.Equal(-1, Pop3("wrong").EmailCount());
            Assert.Null(Pop3("wrong").GetEmailsByDate(DateTime.Today));
            Assert.False(Imap("wrong").Connect());
            Pop3Account pop3 = Pop3(LocalServers.Password);
            // Emptying the mailbox first keeps the later count at exactly 1 even when earlier runs
            // left mail behind.
            Assert.True(pop3.DeleteAllEmails());
            Assert.Equal(0, pop3.EmailCount());

            // The GUID in "N" format is 32 hex digits without hyphens, so the subject is unique to
            // this run and searches only match this message.
            string subject = "Report " + Guid.NewGuid().ToString("N");
            using (TempFolder folder = new TempFolder())
            {
                // {NAME} appears in both the text and HTML bodies; after ReplacePattern the
                // received text body must read "Dear Ann".
                EmailMessage email = new EmailMessage { FromEmail = "boss@example.test", Name = "Boss", Subject = subject, Message = "Dear {NAME}" };
                email.AddRecipient("Ann", "ann@example.test");
                email.AddCc("Bob", "bob@example.test");
                email.AddBcc("Cy", "cy@example.test");
                email.AddHtmlBody("<html><body><p>Dear {NAME}</p><a href=\"http://reports.test/r/1\">report</a></body></html>");
                // The attachment file lives in the TempFolder, which is deleted when the using
                // block ends, so the message is sent inside it.
                email.AddAttachment(folder.File("data.csv", "a,b"));
                Assert.True(email.AddStringAttachment("note text", "note.txt"));
                email.AddHeaderField("X-Job", "42");
                Assert.True(email.ReplacePattern("{NAME}", "Ann"));
                Assert.True(new SmtpAccount { Host = LocalServers.Host, Port = LocalServers.Smtp }.SendEmail(email));
            }

            Assert.Equal(1, pop3.EmailCount());
            EmailMessage received = pop3.GetAllEmails().Single();
            Assert.Equal(subject, received.Subject);
            Assert.Equal("boss@example.test", received.FromEmail);
            Assert.Equal("Boss", received.Name);
            Assert.Equal("ann@example.test", received.GetRecipient());
            Assert.Equal("bob@example.test", received.GetCc());
            // No Bcc survives in the received message, but the X-Envelope-To header still lists
            // the Bcc address, so delivery to it is checked there.
            Assert.Equal(0, received.GetBccCount());
            Assert.Contains("cy@example.test", received.GetHeaderField("X-Envelope-To"));
            Assert.Equal("42", received.GetHeaderField("X-Job"));
            Assert.Equal("Dear Ann", received.GetTextBody().Trim());
            // Index 0 is the CSV file and index 1 the string attachment; "note text" is 9
            // characters, so its size is 9.
            Assert.Equal(2, received.AttachmentCount);
            Assert.Equal("text/csv", received.GetAttachmentContentType(0));
            Assert.Equal(9, received.GetAttachmentSize(1));
            EmailMessage reply = received.CreateReply();
            Assert.Equal("Re: " + subject, reply.Subject);
            Assert.Equal("boss@example.test", reply.GetRecipient());

            ImapAccount imap = Imap(LocalServers.Password);
            Assert.True(imap.Connect(), imap.LastError);
            Assert.Contains("OK", imap.LastResponse);
            SearchFilter filter = new SearchFilter();
            filter.AddCriteria("SUBJECT \"" + subject + "\"");
            filter.AddCriteria("FROM boss@example.test");
            // The same search runs twice: once consumed through LINQ Single, once walked by hand
            // with MoveNext and Current to check that it yields exactly one item.
            EmailMessage fetched = imap.SearchEmails(filter).Single();
            EmailCollection found = imap.SearchEmails(filter);
            Assert.True(found.MoveNext());
            Assert.Equal(subject, found.Current.Subject);
            Assert.False(found.MoveNext());
            // GetAndCriteria returns something SearchEmails also accepts, and it finds the same
            // single message.
            Assert.Single(imap.SearchEmails(filter.GetAndCriteria()));
            Assert.Equal(subject, fetched.Subject);
            // Setting SEEN to 0 marks the message unread, so it is the only unread mail;
            // SetEmailFlagSeen then sets the flag back to 1.
            Assert.True(imap.SetEmailFlag(fetched, "SEEN", 0), imap.LastError);
            Assert.Single(imap.GetUnreadEmails());
            Assert.True(imap.SetEmailFlagSeen(fetched), imap.LastError);
            Assert.Equal(1, imap.GetEmailFlagValue(fetched, "SEEN"));
            Assert.Empty(imap.GetUnreadEmails());

            // A unique mailbox name keeps runs from colliding with mailboxes left by earlier runs.
            string archive = "Archive" + Guid.NewGuid().ToString("N");
            Assert.True(imap.CreateMailbox(archive), imap.LastError);
            Assert.True(imap.CopyEmailToMailbox(fetched, archive), imap.LastError);
            // The archive then holds the copied message and its forward, so after the rename it
            // counts 2, with subjects in that order.
            Assert.True(imap.AddEmailToMailbox(received.CreateForward(), archive), imap.LastError);
            Assert.True(imap.RenameMailbox(archive, archive + "Old"), imap.LastError);
            Assert.True(imap.SelectMailbox(archive + "Old"), imap.LastError);
            Assert.Equal(2, imap.MessageCount);
            Assert.Equal(new[] { subject, "Fwd: " + subject }, imap.GetAllEmails().Select(e => e.Subject).ToArray());
            Assert.True(imap.DeleteEmails(imap.GetAllEmails()), imap.LastError);
            Assert.Equal(0, imap.MessageCount);
            // Inbox is selected again before the renamed mailbox is deleted, and the original
            // message is removed there, which leaves POP3 with 0 messages.
            Assert.True(imap.SelectMailbox("Inbox"));
            Assert.True(imap.DeleteMailbox(archive + "Old"), imap.LastError);
            Assert.True(imap.DeleteEmail(fetched), imap.LastError);
            Assert.Equal(0, imap.MessageCount);
            Assert.True(imap.Disconnect());
            Assert.Equal(0, pop3.EmailCount());
        }
    }
}
