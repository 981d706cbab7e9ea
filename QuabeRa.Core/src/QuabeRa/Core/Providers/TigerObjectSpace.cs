using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;
using QuabeRa.Data.Interfaces;

namespace QuabeRa.Core.Providers
{
    /// <summary>
    /// The product's object space: on a unit of work of its own, which it also hands out
    /// </summary>
    public class TigerObjectSpace : XPObjectSpace, IObjectSession
    {
        public TigerObjectSpace(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        Session IObjectSession.Session
        {
            get { return Session; }
        }
    }
}
