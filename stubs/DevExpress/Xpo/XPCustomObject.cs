// Stand-in for DevExpress XPO: a persistent object whose subclass declares its own [Key] member.
namespace DevExpress.Xpo
{
    public abstract class XPCustomObject : XPBaseObject
    {
        protected XPCustomObject(Session session)
            : base(session)
        {
        }
    }
}
