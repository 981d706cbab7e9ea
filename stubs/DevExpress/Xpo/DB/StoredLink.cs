// Stand-in for DevExpress XPO: one many-to-many link row (association name and the two keys).
namespace DevExpress.Xpo.DB
{
    internal struct StoredLink
    {
        public StoredLink(string association, string left, string right)
        {
            Association = association;
            Left = left;
            Right = right;
        }

        public string Association;

        /// <summary>Key of the object whose collection member name sorts first (see Session.LinkOf).</summary>
        public string Left;

        public string Right;
    }
}
