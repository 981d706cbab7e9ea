// Stand-in for DevExpress XPO: a persistent object the session can save and delete.
namespace DevExpress.Xpo
{
    public abstract class XPBaseObject : PersistentBase
    {
        protected XPBaseObject(Session session)
            : base(session)
        {
        }
    }
}
