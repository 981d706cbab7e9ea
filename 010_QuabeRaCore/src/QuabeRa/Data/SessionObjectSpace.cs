using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;
using QuabeRa.Core.Workflow.Interfaces;

namespace QuabeRa.Data
{
    /// <summary>
    /// An object space on a unit of work of its own, which also hands out that session
    /// </summary>
    public class SessionObjectSpace : XPObjectSpace, IObjectSession
    {
        public SessionObjectSpace(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        Session IObjectSession.Session
        {
            get { return Session; }
        }
    }
}
