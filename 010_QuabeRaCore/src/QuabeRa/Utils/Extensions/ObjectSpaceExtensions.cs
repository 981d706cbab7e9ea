using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Xpo;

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
    }
}
