using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;
using QuabeRa.Data.Interfaces;

namespace QuabeRa.Utils.Extensions
{
    /// <summary>
    /// Extensions on object spaces
    /// </summary>
    public static class ObjectSpaceExtensions
    {
        /// <summary>
        /// The object space as the XPO object space it is
        /// </summary>
        public static XPObjectSpace GetXpoObjectSpace(this IObjectSpace objectSpace)
        {
            return (XPObjectSpace)objectSpace;
        }

        /// <summary>
        /// The session the object space works on
        /// </summary>
        public static Session GetSession(this IObjectSpace objectSpace)
        {
            return ((IObjectSession)objectSpace).Session;
        }
    }
}
