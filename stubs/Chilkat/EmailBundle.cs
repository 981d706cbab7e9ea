// Stand-in for Chilkat: the messages a POP3 copy or an IMAP fetch brings back, in order.
using System.Collections.Generic;
using System.Linq;

namespace Chilkat
{
    public class EmailBundle : ComponentBase
    {
        private List<Email> emails = new List<Email>();

        public int MessageCount
        {
            get { return emails.Count; }
        }

        public Email GetEmail(int index)
        {
            return index >= 0 && index < emails.Count ? emails[index] : null;
        }

        public void SortByDate(bool ascending)
        {
            emails = ascending ? emails.OrderBy(e => e.EmailDate).ToList() : emails.OrderByDescending(e => e.EmailDate).ToList();
        }

        internal void Add(Email email)
        {
            emails.Add(email);
        }
    }
}
