/*
 * Collects IMAP search terms in a list and joins them with single spaces into one criteria string
 * for ImapAccount.SearchEmails. For example, the terms "UNSEEN" and "SUBJECT report" give "UNSEEN
 * SUBJECT report".
 */
using System.Collections.Generic;

namespace QuabeRa.Proxies
{
    public class SearchFilter
    {
        public List<string> Criteria { get; set; }

        public SearchFilter()
        {
            Criteria = new List<string>();
        }

        public void AddCriteria(string criteria)
        {
            Criteria.Add(criteria);
        }

        public void ClearCriteria()
        {
            Criteria.Clear();
        }

        /// <summary>
        /// Returns an empty string for an empty list, and ImapAccount treats that as "no search".
        /// </summary>
        public string GetCriteria()
        {
            if (Criteria.Count == 0)
            {
                return string.Empty;
            }
            return AppendRemainingCriteria(Criteria[0]);
        }

        /// <summary>
        /// Puts OR before the first term, so the terms A and B give "OR A B". Unlike GetCriteria,
        /// an empty list throws ArgumentOutOfRangeException here, as it does in GetAndCriteria.
        /// </summary>
        public string GetOrCriteria()
        {
            return AppendRemainingCriteria(string.Format("OR {0}", Criteria[0]));
        }

        /// <summary>
        /// IMAP has no AND key: terms listed one after another must all match.
        /// </summary>
        public string GetAndCriteria()
        {
            return AppendRemainingCriteria(Criteria[0]);
        }

        /// <summary>
        /// Starts at index 1 because the caller has already placed the first term.
        /// </summary>
        private string AppendRemainingCriteria(string criteria)
        {
            for (int i = 1; i < Criteria.Count; i++)
            {
                criteria += string.Format(" {0}", Criteria[i]);
            }
            return criteria;
        }
    }
}
