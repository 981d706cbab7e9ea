// Stand-in for DevExpress XPO: the untyped collection of a session's objects of a class given at run time.
using System;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpo
{
    public class XPCollection : XPBaseCollection
    {
        public XPCollection(Session session, Type objectType)
            : this(session, objectType, null)
        {
        }

        public XPCollection(Session session, Type objectType, CriteriaOperator criteria)
            : base(session, objectType, criteria)
        {
        }

        public object this[int index]
        {
            get { return Items[index]; }
        }
    }
}
