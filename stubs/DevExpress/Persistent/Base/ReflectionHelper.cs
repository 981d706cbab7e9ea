// Stand-in for DevExpress XAF: the text an object is shown by.
using System;

namespace DevExpress.Persistent.Base
{
    public static class ReflectionHelper
    {
        public static string GetObjectDisplayText(object obj)
        {
            return obj == null ? string.Empty : Convert.ToString(obj);
        }
    }
}
