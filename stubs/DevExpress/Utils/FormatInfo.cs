// Stand-in for DevExpress WinForms: how a value is shown: its kind and format string.
using System;

namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }

        public string GetDisplayText(object value)
        {
            IFormattable formattable = value as IFormattable;
            return formattable != null && FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) ? formattable.ToString(FormatString, null) : Convert.ToString(value);
        }
    }
}
