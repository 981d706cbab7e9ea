// Stand-in for Neodynamic ImageDraw: image elements drawn at the top left of a canvas filled with a background colour,
// handed out as a PNG image (null when no element has an image). The colour depth is stored: the canvas is 32-bit
// ARGB, as libgdiplus writes premultiplied pixels to PNG unconverted.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Neodynamic.SDK
{
    public class ImageDraw
    {
        public Canvas Canvas { get; } = new Canvas();

        public ColorDepth ColorDepth { get; set; }

        public ImageDrawFormat ImageFormat { get; set; }

        public List<ImageElement> Elements { get; } = new List<ImageElement>();

        public Image GetOutputImage()
        {
            List<Image> images = Elements.Select(e => e.GetOutputImage()).Where(i => i != null).ToList();
            if (images.Count == 0)
            {
                return null;
            }
            using (Bitmap canvas = new Bitmap(images.Max(i => i.Width), images.Max(i => i.Height), PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(canvas))
                {
                    g.Clear(Canvas.Fill.BackgroundColor);
                    foreach (Image image in images)
                    {
                        g.DrawImage(image, 0, 0, image.Width, image.Height);
                    }
                }
                MemoryStream stream = new MemoryStream();
                canvas.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;
                return Image.FromStream(stream);
            }
        }
    }

    public class Canvas
    {
        public Fill Fill { get; } = new Fill();
    }

    public class Fill
    {
        public Color BackgroundColor { get; set; }
    }

    public enum ColorDepth
    {
        Format32bppPre
    }

    public enum ImageDrawFormat
    {
        Png
    }
}
