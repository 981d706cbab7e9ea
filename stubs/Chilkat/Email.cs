// Stand-in for Chilkat: one mail message over MimeKit (addresses, bodies, attachments, related
// files, headers, reply and forward), turned into a MimeMessage when sent or appended.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using MimeKit;

namespace Chilkat
{
    public class Email : ComponentBase
    {
        private readonly MimeMessage message;
        private string textBody;
        private string htmlBody;
        private readonly List<MimePart> attachments = new List<MimePart>();
        private readonly List<MimePart> related = new List<MimePart>();
        private readonly Dictionary<string, string> replacements = new Dictionary<string, string>();

        public Email() : this(new MimeMessage())
        {
        }

        internal Email(MimeMessage mime)
        {
            message = mime;
            textBody = mime.TextBody;
            htmlBody = mime.HtmlBody;
            attachments.AddRange(mime.Attachments.OfType<MimePart>());
        }

        #region Addresses

        public string From
        {
            get { return Mailbox(message.From, 0) ?? string.Empty; }
            set
            {
                string name = FromName;
                message.From.Clear();
                MailboxAddress from;
                if (value != null && MailboxAddress.TryParse(value, out from))
                {
                    if (string.IsNullOrEmpty(from.Name))
                    {
                        from.Name = name;
                    }
                    message.From.Add(from);
                }
            }
        }

        public string FromName
        {
            get
            {
                MailboxAddress from = message.From.Mailboxes.FirstOrDefault();
                return from == null ? string.Empty : from.Name ?? string.Empty;
            }
            set
            {
                MailboxAddress from = message.From.Mailboxes.FirstOrDefault();
                if (from == null)
                {
                    message.From.Add(from = new MailboxAddress(value, string.Empty));
                }
                from.Name = value;
            }
        }

        /// <summary>The envelope sender the SMTP session gives as MAIL FROM.</summary>
        public string BounceAddress { get; set; } = string.Empty;

        public string Subject
        {
            get { return message.Subject ?? string.Empty; }
            set { message.Subject = value; }
        }

        public DateTime EmailDate
        {
            get { return message.Date.LocalDateTime; }
        }

        public bool AddTo(string name, string address)
        {
            return Add(message.To, name, address);
        }

        public bool AddCC(string name, string address)
        {
            return Add(message.Cc, name, address);
        }

        public bool AddBcc(string name, string address)
        {
            return Add(message.Bcc, name, address);
        }

        public string GetToAddr(int index)
        {
            return Mailbox(message.To, index);
        }

        public string GetCC(int index)
        {
            return Mailbox(message.Cc, index);
        }

        public string GetBcc(int index)
        {
            return Mailbox(message.Bcc, index);
        }

        public int NumTo
        {
            get { return message.To.Mailboxes.Count(); }
        }

        public int NumCC
        {
            get { return message.Cc.Mailboxes.Count(); }
        }

        public int NumBcc
        {
            get { return message.Bcc.Mailboxes.Count(); }
        }

        public void ClearTo()
        {
            message.To.Clear();
        }

        public void ClearCC()
        {
            message.Cc.Clear();
        }

        public void ClearBcc()
        {
            message.Bcc.Clear();
        }

        private bool Add(InternetAddressList list, string name, string address)
        {
            MailboxAddress mailbox;
            if (!MailboxAddress.TryParse(address, out mailbox))
            {
                return Fail("Invalid email address: " + address);
            }
            mailbox.Name = name;
            list.Add(mailbox);
            return true;
        }

        private static string Mailbox(InternetAddressList list, int index)
        {
            MailboxAddress mailbox = list.Mailboxes.ElementAtOrDefault(index);
            return mailbox == null ? null : mailbox.Address;
        }

        #endregion

        #region Bodies

        /// <summary>The plain-text body, or the HTML body when there is no plain text.</summary>
        public string Body
        {
            get { return textBody ?? htmlBody ?? string.Empty; }
            set { textBody = value; }
        }

        public void SetHtmlBody(string html)
        {
            htmlBody = html;
        }

        public bool HasHtmlBody()
        {
            return htmlBody != null;
        }

        public string GetHtmlBody()
        {
            return htmlBody;
        }

        public bool HasPlainTextBody()
        {
            return textBody != null;
        }

        public string GetPlainTextBody()
        {
            return textBody;
        }

        /// <summary>Each pattern is replaced by its value in the subject and bodies when sent.</summary>
        public bool SetReplacePattern(string pattern, string value)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                return Fail("The pattern is empty.");
            }
            replacements[pattern] = value ?? string.Empty;
            return true;
        }

        private string Replace(string text)
        {
            if (text == null)
            {
                return null;
            }
            foreach (KeyValuePair<string, string> pair in replacements)
            {
                text = text.Replace(pair.Key, pair.Value);
            }
            return text;
        }

        #endregion

        #region Attachments

        public bool AddFileAttachment(string path)
        {
            return Try(() => attachments.Add(Part(Path.GetFileName(path), File.ReadAllBytes(path), true)));
        }

        public bool AddStringAttachment(string name, string content)
        {
            return Try(() => attachments.Add(Part(name, Encoding.UTF8.GetBytes(content ?? string.Empty), true)));
        }

        /// <summary>Adds a file the HTML body shows, named in the HTML by its file name; answers its content id.</summary>
        public string AddRelatedFile(string path)
        {
            string name = Path.GetFileName(path);
            return AddRelatedFile2(path, name) ? related[related.Count - 1].ContentId : null;
        }

        /// <summary>Adds a file the HTML body shows under the given name.</summary>
        public bool AddRelatedFile2(string path, string nameInHtml)
        {
            return Try(() =>
            {
                MimePart part = Part(nameInHtml, File.ReadAllBytes(path), false);
                part.ContentId = MimeKit.Utils.MimeUtils.GenerateMessageId();
                part.ContentLocation = new Uri(nameInHtml, UriKind.Relative);
                related.Add(part);
            });
        }

        public int NumAttachments
        {
            get { return attachments.Count; }
        }

        public string GetAttachmentContentType(int index)
        {
            MimePart part = Attachment(index);
            return part == null ? null : part.ContentType.MimeType;
        }

        public int GetAttachmentSize(int index)
        {
            MimePart part = Attachment(index);
            return part == null ? -1 : Content(part).Length;
        }

        public bool DropSingleAttachment(int index)
        {
            if (Attachment(index) == null)
            {
                return false;
            }
            attachments.RemoveAt(index);
            return true;
        }

        public void DropAttachments()
        {
            attachments.Clear();
        }

        public bool SaveAttachedFile(int index, string directory)
        {
            MimePart part = Attachment(index);
            if (part == null)
            {
                return false;
            }
            return Try(() =>
            {
                Directory.CreateDirectory(directory);
                File.WriteAllBytes(Path.Combine(directory, Path.GetFileName(part.FileName)), Content(part));
            });
        }

        public bool SaveAllAttachments(string directory)
        {
            bool success = true;
            for (int i = 0; i < attachments.Count; i++)
            {
                success &= SaveAttachedFile(i, directory);
            }
            return success;
        }

        /// <summary>Replaces all the attachments by one zip archive holding them.</summary>
        public bool ZipAttachments(string zipName)
        {
            return Try(() =>
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                    {
                        foreach (MimePart part in attachments)
                        {
                            byte[] data = Content(part);
                            using (Stream entry = zip.CreateEntry(part.FileName).Open())
                            {
                                entry.Write(data, 0, data.Length);
                            }
                        }
                    }
                    attachments.Clear();
                    attachments.Add(Part(zipName, stream.ToArray(), true));
                }
            });
        }

        private MimePart Attachment(int index)
        {
            if (index < 0 || index >= attachments.Count)
            {
                Fail("No attachment at index " + index);
                return null;
            }
            return attachments[index];
        }

        private static MimePart Part(string name, byte[] data, bool attachment)
        {
            return new MimePart(MimeTypes.GetMimeType(name))
            {
                Content = new MimeContent(new MemoryStream(data)),
                ContentDisposition = new ContentDisposition(attachment ? ContentDisposition.Attachment : ContentDisposition.Inline),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = name
            };
        }

        private static byte[] Content(MimePart part)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                part.Content.DecodeTo(stream);
                return stream.ToArray();
            }
        }

        #endregion

        #region Headers

        public string Header
        {
            // Reading this builds the whole MIME body through ToMime, which also writes the
            // replace patterns into the stored subject, so the subject can differ after a read. In
            // the library, reading the header leaves the message as it was.
            get { return string.Concat(ToMime().Headers.Select(h => h.ToString() + "\r\n")); }
        }

        public void AddHeaderField(string name, string value)
        {
            message.Headers.Replace(name, value);
        }

        public string GetHeaderField(string name)
        {
            return message.Headers[name] ?? string.Empty;
        }

        public string GetHeaderFieldName(int index)
        {
            return index >= 0 && index < message.Headers.Count ? message.Headers[index].Field : null;
        }

        public string GetHeaderFieldValue(int index)
        {
            return index >= 0 && index < message.Headers.Count ? message.Headers[index].Value : null;
        }

        public int NumHeaderFields
        {
            get { return message.Headers.Count; }
        }

        #endregion

        #region Reply and forward

        public Email CreateReply()
        {
            Email reply = new Email();
            reply.message.To.AddRange(message.ReplyTo.Count > 0 ? message.ReplyTo : message.From);
            reply.Subject = Prefixed("Re: ");
            if (!string.IsNullOrEmpty(message.MessageId))
            {
                reply.message.InReplyTo = message.MessageId;
                reply.message.References.AddRange(message.References);
                reply.message.References.Add(message.MessageId);
            }
            reply.textBody = textBody;
            reply.htmlBody = htmlBody;
            return reply;
        }

        public Email CreateForward()
        {
            Email forward = new Email();
            forward.Subject = Prefixed("Fwd: ");
            forward.textBody = textBody;
            forward.htmlBody = htmlBody;
            forward.attachments.AddRange(attachments);
            forward.related.AddRange(related);
            return forward;
        }

        private string Prefixed(string prefix)
        {
            return Subject.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? Subject : prefix + Subject;
        }

        #endregion

        /// <summary>The message as MimeKit sends it: bodies, related files and attachments in one body.</summary>
        internal MimeMessage ToMime()
        {
            BodyBuilder builder = new BodyBuilder
            {
                TextBody = Replace(textBody),
                HtmlBody = Replace(htmlBody)
            };
            foreach (MimePart part in related)
            {
                builder.LinkedResources.Add(part);
            }
            foreach (MimePart part in attachments)
            {
                builder.Attachments.Add(part);
            }
            message.Subject = Replace(message.Subject);
            message.Body = builder.ToMessageBody();
            return message;
        }
    }
}
