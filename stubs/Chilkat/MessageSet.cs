// Stand-in for Chilkat: a set of IMAP message ids, UIDs or sequence numbers, as a search answers.
using System.Collections.Generic;

namespace Chilkat
{
    public class MessageSet : ComponentBase
    {
        internal readonly List<int> Ids = new List<int>();

        internal bool HasUids { get; set; } = true;

        public void InsertId(int id)
        {
            if (!Ids.Contains(id))
            {
                Ids.Add(id);
            }
        }
    }
}
