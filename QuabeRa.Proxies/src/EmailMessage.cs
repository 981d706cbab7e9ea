/*
 * Wraps a single Chilkat Email and passes its addressing, body, attachment and header operations
 * straight through, returning the underlying result unchanged. An instance either creates a fresh
 * Email or wraps one handed in. Messages fetched by ImapAccount, and replies and forwards, are
 * wrapped that way. EmailProxy hands the wrapped Email back so that ImapAccount and SmtpAccount
 * can cast it for their own Chilkat calls. GetUrlInBody chains into XmlItem and XmlNode to pull a
 * link out of the HTML body.
 */
using Chilkat;

namespace QuabeRa.Proxies
{
    public class EmailMessage
    {
        /// <summary>
        /// Every member dereferences this field, so it must not be null. It is null only if the
        /// second constructor is given null.
        /// </summary>
        private Email email;

        public EmailMessage()
        {
            email = new Email();
        }

        /// <summary>
        /// Stores the reference it is given. Changes made through this wrapper therefore show on
        /// the caller's Email object too.
        /// </summary>
        public EmailMessage(Email message)
        {
            email = message;
        }

        /// <summary>
        /// Typed as object. ImapAccount and SmtpAccount cast it back to Email before passing it to
        /// Chilkat.
        /// </summary>
        public object EmailProxy
        {
            get { return email; }
        }

        public string FromEmail
        {
            get { return email.From; }
            set { email.From = value; }
        }

        public string Name
        {
            get { return email.FromName; }
            set { email.FromName = value; }
        }

        public string Message
        {
            get { return email.Body; }
            set { email.Body = value; }
        }

        public string BounceEmail
        {
            get { return email.BounceAddress; }
            set { email.BounceAddress = value; }
        }

        public string Header
        {
            get { return email.Header; }
        }

        public string Subject
        {
            get { return email.Subject; }
            set { email.Subject = value; }
        }

        /// <summary>
        /// Converts the HTML body to XML, then searches from the root for the first anchor whose
        /// href matches pattern and returns that href. It returns an empty string when there is no
        /// HTML body, when the conversion returns null (unlock failure), or when no anchor matches.
        /// </summary>
        public string GetUrlInBody(string pattern)
        {
            if (HasHtml())
            {
                XmlItem html = XmlItem.ConvertHtml(GetHtmlBody());
                if (html != null)
                {
                    XmlNode link = html.Root.GetChildWithPattern("a", "href", pattern);
                    if (link != null)
                    {
                        return link.GetAttributeValue("href");
                    }
                }
            }
            return string.Empty;
        }

        #region Recipients
        public bool AddRecipient(string name, string emailAddress)
        {
            return email.AddTo(name, emailAddress);
        }

        public bool AddCc(string name, string emailAddress)
        {
            return email.AddCC(name, emailAddress);
        }

        public bool AddBcc(string name, string emailAddress)
        {
            return email.AddBcc(name, emailAddress);
        }

        /// <summary>
        /// The index is zero-based and defaults to 0, the first To address. GetCc and GetBcc use
        /// the same convention.
        /// </summary>
        public string GetRecipient(int index = 0)
        {
            return email.GetToAddr(index);
        }

        public string GetCc(int index = 0)
        {
            return email.GetCC(index);
        }

        public string GetBcc(int index = 0)
        {
            return email.GetBcc(index);
        }

        public int GetRecipientCount()
        {
            return email.NumTo;
        }

        public int GetBccCount()
        {
            return email.NumBcc;
        }

        public int GetCCCount()
        {
            return email.NumCC;
        }

        public void ClearRecipients()
        {
            email.ClearTo();
        }

        public void ClearBCC()
        {
            email.ClearBcc();
        }

        public void ClearCC()
        {
            email.ClearCC();
        }

        #endregion

        #region Attachments

        public void AddHtmlBody(string html)
        {
            email.SetHtmlBody(html);
        }

        /// <summary>
        /// This overload returns Chilkat's success flag. The single-argument overload below returns
        /// nothing.
        /// </summary>
        public bool EmbedFile(string filePath, string localPath)
        {
            return email.AddRelatedFile2(filePath, localPath);
        }

        public void EmbedFile(string filePath)
        {
            email.AddRelatedFile(filePath);
        }

        /// <summary>
        /// The argument order is swapped relative to Chilkat: this method takes the content first,
        /// but AddStringAttachment receives the attachment name first.
        /// </summary>
        public bool AddStringAttachment(string content, string attachName)
        {
            return email.AddStringAttachment(attachName, content);
        }

        public bool ZipAttachments(string fileName)
        {
            return email.ZipAttachments(fileName);
        }

        public void RemoveAllAttachments()
        {
            email.DropAttachments();
        }

        /// <summary>
        /// Index is zero-based and must be below AttachmentCount.
        /// </summary>
        public bool RemoveAttachment(int index)
        {
            return email.DropSingleAttachment(index);
        }

        public int AttachmentCount
        {
            get { return email.NumAttachments; }
        }

        public void AddAttachment(string filePath)
        {
            email.AddFileAttachment(filePath);
        }

        public string GetAttachmentContentType(int index)
        {
            return email.GetAttachmentContentType(index);
        }

        public int GetAttachmentSize(int index)
        {
            return email.GetAttachmentSize(index);
        }

        /// <summary>
        /// Writes every attachment into directory and returns Chilkat's single success flag for the
        /// whole batch.
        /// </summary>
        public bool SaveAttachments(string directory)
        {
            return email.SaveAllAttachments(directory);
        }

        public bool SaveAttachment(int index, string directory)
        {
            return email.SaveAttachedFile(index, directory);
        }

        #endregion

        #region Headers

        public void AddHeaderField(string field, string value)
        {
            email.AddHeaderField(field, value);
        }

        public string GetHeaderField(string field)
        {
            return email.GetHeaderField(field);
        }

        public string GetHeaderFieldName(int index)
        {
            return email.GetHeaderFieldName(index);
        }

        public string GetHeaderFieldValue(int index)
        {
            return email.GetHeaderFieldValue(index);
        }

        public int GetHeaderCount()
        {
            return email.NumHeaderFields;
        }

        #endregion

        #region Body

        public bool HasHtml()
        {
            return email.HasHtmlBody();
        }

        public string GetHtmlBody()
        {
            return email.GetHtmlBody();
        }

        public bool HasText()
        {
            return email.HasPlainTextBody();
        }

        public string GetTextBody()
        {
            return email.GetPlainTextBody();
        }

        public bool ReplacePattern(string pattern, string value)
        {
            return email.SetReplacePattern(pattern, value);
        }

        #endregion

        #region Replies

        /// <summary>
        /// Each method wraps the new Email that Chilkat builds from this message in a fresh
        /// EmailMessage. This message's own Email is not reassigned.
        /// </summary>
        public EmailMessage CreateReply()
        {
            return new EmailMessage(email.CreateReply());
        }

        public EmailMessage CreateForward()
        {
            return new EmailMessage(email.CreateForward());
        }

        #endregion
    }
}
