// Stand-in for DevExpress XPO: a persistent object with an auto-generated int Oid key.
namespace DevExpress.Xpo
{
    public abstract class XPObject : XPCustomObject
    {
        private int oid;

        protected XPObject(Session session)
            : base(session)
        {
        }

        [Key(true)]
        public int Oid
        {
            get { return oid; }
            set { SetPropertyValue(nameof(Oid), ref oid, value); }
        }
    }
}
