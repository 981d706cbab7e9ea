// Stand-in for DevExpress XAF: argument checks.
using System;

namespace DevExpress.ExpressApp.Utils
{
    public static class Guard
    {
        public static void ArgumentNotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
