/*
 * Typed collection of EmailMessage items, as returned by ImapAccount searches.
 */
using System.Collections;

namespace QuabeRa.Proxies
{
    public class EmailCollection : CollectionBase<EmailMessage>
    {
    }
}
