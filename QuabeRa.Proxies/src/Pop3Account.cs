using System;

namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around Chilkat classes CkMailMan class and the CkEmailBundle class.
	/// </summary>
	public class Pop3Account : AccountBase
	{
		#region properties

		/// <summary>
		/// Gets and sets the host address of the account
		/// </summary>
		public string Host
		{
			get { return account.MailHost; }
			set { account.MailHost = value; }
		}

		/// <summary>
		/// Gets and sets the username of the account
		/// </summary>
		public string UserName
		{
			get { return account.PopUsername; }
			set { account.PopUsername = value; }
		}

		/// <summary>
		/// Gets and sets the password of the account user
		/// </summary>
		public string Password
		{
			get { return account.PopPassword; }
			set { account.PopPassword = value; }
		}

		/// <summary>
		/// Gets and sets if Ssl (overriding the default port) should be used
		/// </summary>
		public bool Ssl
		{
			get { return account.PopSsl; }
			set { account.PopSsl = value; }
		}

		/// <summary>
		/// Gets the connection status of the mail man object
		/// </summary>
		public bool IsConnected
		{
			get { return account.IsPop3Connected; }
		}

		#endregion

		#region methods

		/// <summary>
		/// Gets the total of mail in the mailbox, basically count function.
		/// </summary>
		/// <returns>The total amount of mail in the mail box</returns>
		public int EmailCount()
		{
			return account.GetMailboxCount();
		}

		/// <summary>
		/// Gets all mail from the specified user
		/// </summary>
		/// <returns>A collection of the emails</returns>
		public EmailCollection GetAllEmails()
		{
			// Copies the mail without removing it from the server; a failed copy can return null,
			// which ToCollection handles.
			Chilkat.EmailBundle bundle = account.CopyMail();
            return this.ToCollection(bundle);
		}

		/// <summary>
		/// Gets a list of all the emails newer than the given date
		/// </summary>
		/// <param name="date">The date to limit the emails</param>
		/// <returns>the collection containing the emails, or null if the mail cannot be copied</returns>
		public EmailCollection GetEmailsByDate(DateTime date)
		{
			Chilkat.EmailBundle emailBundle = account.CopyMail();
			// A failed copy returns null, as GetAllEmails does.
			if (emailBundle == null)
			{
				return null;
			}
			// Sorted newest first, so the loop can stop at the first message older than the date.
			emailBundle.SortByDate(false);
			EmailCollection collection = new EmailCollection();
			for (int i = 0; i <= emailBundle.MessageCount - 1; i++)
			{
				Chilkat.Email email = emailBundle.GetEmail(i);
				// Messages dated exactly on the given date are kept; only strictly older ones end
				// the loop.
				if (email.EmailDate < date)
				{
					break;
				}
				collection.Add(new EmailMessage(email));
			}
		   
			return collection;
		}

		/// <summary>
		/// Makes a collection of the emails in a bundle
		/// </summary>
		/// <param name="bundle">The bundle of returned mail messages</param>
		/// <returns>the collection of emails, or null if there is no bundle</returns>
        private EmailCollection ToCollection(Chilkat.EmailBundle bundle)
        {
            // Returns null instead of an empty collection, so callers must check both cases.
            if (bundle is null)
            {
                return null;
            }
            EmailCollection col = new EmailCollection();
            // Indices run from 0 to MessageCount - 1; an empty bundle adds nothing.
            for (int i = 0; i <= bundle.MessageCount - 1; i++)
            {
                Chilkat.Email email = bundle.GetEmail(i);
                col.Add(new EmailMessage(email));
            }
            return col;
        }

		/// <summary>
		/// Deletes a single email from the Pop 3 account
		/// </summary>
		/// <param name="email">The email to delete</param>
		/// <returns>True on sucess</returns>
		public bool DeleteEmail(EmailMessage email)
		{
			// The proxy must hold a Chilkat.Email taken from this mailbox, or the cast throws.
			return account.DeleteEmail((Chilkat.Email)email.EmailProxy);
		}

		/// <summary>
		/// Deletes an entire collection of emails from the current mail object
		/// </summary>
		/// <param name="emails">the collection of emails</param>
		public void DeleteEmails(EmailCollection emails)
		{
			foreach (EmailMessage mail in emails)
			{
				// Individual results are ignored, and the collection is cleared even when some
				// deletes fail.
				this.DeleteEmail(mail);
			}
            emails.Clear();
		}

		/// <summary>
		/// Delete all mail message in on mail box
		/// </summary>
		/// <returns>true for sucess</returns>
		public bool DeleteAllEmails()
		{
			Chilkat.StringArray uidls = account.GetUidls();
		  // Deletes by UIDL every message present when the list was fetched; messages are not read
		  // before deletion.
		  return  account.DeleteMultiple(uidls);
		}
		#endregion
	}

}
