using System;
using System.Collections.Generic;
using DevExpress.Utils;
using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Desktop.Common.Helper
{
    /// <summary>
    /// The display format of a form property's kind, as its editor shows the value
    /// </summary>
    public static class EditorFormatHelper
    {
        private static readonly Dictionary<string, Tuple<FormatType, string>> Formats = new Dictionary<string, Tuple<FormatType, string>>
        {
            { "Currency", Tuple.Create(FormatType.Numeric, "c") },
            { "Percentage", Tuple.Create(FormatType.Numeric, "p") },
            { "CalenderDateTime", Tuple.Create(FormatType.DateTime, "G") },
            { "Year", Tuple.Create(FormatType.DateTime, "yyyy") },
            { "MonthYear", Tuple.Create(FormatType.DateTime, "MMMM yyyy") }
        };

        /// <summary>
        /// None for a kind whose editor sets no format
        /// </summary>
        public static FormatType GetFormatType(FormPropertyObject property)
        {
            Tuple<FormatType, string> format;
            return Formats.TryGetValue(property.PropertyType ?? string.Empty, out format) ? format.Item1 : FormatType.None;
        }

        public static string GetFormatString(FormPropertyObject property)
        {
            Tuple<FormatType, string> format;
            return Formats.TryGetValue(property.PropertyType ?? string.Empty, out format) ? format.Item2 : null;
        }
    }
}
