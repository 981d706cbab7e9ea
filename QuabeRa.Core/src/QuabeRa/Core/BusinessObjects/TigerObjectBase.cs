using System;
using DevExpress.Xpo;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// The base of every persistent business class: a Guid key, made when the object is created
    /// </summary>
    [NonPersistent]
    public abstract class TigerObjectBase : XPCustomObject
    {
        protected TigerObjectBase(Session session) : base(session)
        {
        }

        private Guid _Oid = Guid.NewGuid();
        [Key(true)]
        public Guid Oid
        {
            get { return _Oid; }
            set { SetPropertyValue(nameof(Oid), ref _Oid, value); }
        }

        /// <summary>
        /// The key as text
        /// </summary>
        [NonPersistent]
        public string Id
        {
            get { return Oid.ToString(); }
        }
    }
}
