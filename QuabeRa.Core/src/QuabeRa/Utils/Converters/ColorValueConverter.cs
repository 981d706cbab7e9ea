/*
 * Lets XPO store a Color as its packed ARGB int and rebuild the Color from that int when it is
 * read.
 */
using System;
using System.Drawing;
using DevExpress.Xpo.Metadata;

namespace QuabeRa.Utils.Converters
{
    /// <summary>
    /// Stores a color as its ARGB value
    /// </summary>
    public class ColorValueConverter : ValueConverter
    {
        public override Type StorageType
        {
            get { return typeof(int); }
        }

        public override object ConvertToStorageType(object value)
        {
            return value == null ? null : (object)((Color)value).ToArgb();
        }

        public override object ConvertFromStorageType(object value)
        {
            // A stored null reads back as Color.Empty, not null, so null does not round-trip.
            return value == null ? Color.Empty : Color.FromArgb((int)value);
        }
    }
}
