using System;
using DevExpress.Xpo.Metadata;

namespace QuabeRa.Utils.Converters
{
    /// <summary>
    /// Stores the key of an object of any class as text, and reads it back as a Guid or an int
    /// where the text is one, else as the text
    /// </summary>
    public class KeyValueConverter : ValueConverter
    {
        public override Type StorageType
        {
            get { return typeof(string); }
        }

        public override object ConvertToStorageType(object value)
        {
            return value == null ? null : value.ToString();
        }

        public override object ConvertFromStorageType(object value)
        {
            Guid guid;
            int number;
            string text = value as string;
            if (Guid.TryParse(text, out guid))
            {
                return guid;
            }
            if (int.TryParse(text, out number))
            {
                return number;
            }
            return text;
        }
    }
}
