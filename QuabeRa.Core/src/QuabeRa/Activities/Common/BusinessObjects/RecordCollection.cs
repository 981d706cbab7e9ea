using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace QuabeRa.Activities.Common.BusinessObjects
{
    /// <summary>
    /// Records of one type that workflow activities pass on: those of a session (all, or those
    /// fitting a criteria), a collection of its own (loading off), or a copy of another
    /// collection's records
    /// </summary>
    public class RecordCollection<T> : XPCollection<T>
    {
        public RecordCollection(Session session) : base(session)
        {
        }

        public RecordCollection(Session session, bool loadingEnabled) : base(session)
        {
            LoadingEnabled = loadingEnabled;
        }

        public RecordCollection(Session session, CriteriaOperator criteria) : base(session, criteria)
        {
        }

        public RecordCollection(XPCollection<T> records) : base(records.Session)
        {
            LoadingEnabled = false;
            foreach (T record in records)
            {
                Add(record);
            }
        }
    }
}
