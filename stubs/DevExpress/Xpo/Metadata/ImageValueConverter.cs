// Stand-in for DevExpress XPO: stores an Image member as PNG bytes.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DevExpress.Xpo.Metadata
{
    public class ImageValueConverter : ValueConverter
    {
        public override Type StorageType
        {
            get { return typeof(byte[]); }
        }

        public override object ConvertToStorageType(object value)
        {
            var image = value as Image;
            if (image == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>The stream stays open for the image's lifetime, as GDI+ requires.</summary>
        public override object ConvertFromStorageType(object value)
        {
            var bytes = value as byte[];
            return bytes == null || bytes.Length == 0 ? null : Image.FromStream(new MemoryStream(bytes));
        }
    }
}
