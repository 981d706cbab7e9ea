// Stand-in for Neodynamic ImageDraw: the actions that change the image's shape: rotation (degrees, clockwise), flips,
// scaling (percent), perspective (an angle of 90 shrinks the far side, the left one for Left, and the width to half),
// rounded corners (radius in pixels) and the glass table (a mirror image below, fading from the reflection's opacity).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Neodynamic.SDK
{
    public class Rotate : Action
    {
        public int Angle { get; set; }

        internal override Bitmap Apply(Bitmap image)
        {
            double r = Angle * Math.PI / 180, cos = Math.Abs(Math.Cos(r)), sin = Math.Abs(Math.Sin(r));
            Bitmap result = Pixels.Blank((int)Math.Round(image.Width * cos + image.Height * sin), (int)Math.Round(image.Width * sin + image.Height * cos));
            using (Graphics g = Graphics.FromImage(result))
            {
                g.TranslateTransform(result.Width / 2f, result.Height / 2f);
                g.RotateTransform(Angle);
                g.DrawImage(image, -image.Width / 2f, -image.Height / 2f, image.Width, image.Height);
            }
            return result;
        }
    }

    public class Flip : Action
    {
        public FlipType Type { get; set; }

        internal override Bitmap Apply(Bitmap image)
        {
            int w = image.Width, h = image.Height;
            int[] source = Pixels.Read(image);
            int[] target = new int[source.Length];
            for (int i = 0; i < source.Length; i++)
            {
                target[i] = Type == FlipType.Horizontal ? source[i / w * w + w - 1 - i % w] : source[(h - 1 - i / w) * w + i % w];
            }
            Pixels.Write(image, target);
            return image;
        }
    }

    public enum FlipType
    {
        Horizontal,
        Vertical
    }

    public class Scale : Action
    {
        public int WidthPercentage { get; set; }

        public int HeightPercentage { get; set; }

        internal override Bitmap Apply(Bitmap image)
        {
            Bitmap result = Pixels.Blank(image.Width * WidthPercentage / 100, image.Height * HeightPercentage / 100);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, result.Width, result.Height);
            }
            return result;
        }
    }

    public class PerspectiveView : Action
    {
        public int Angle { get; set; }

        public PerspectiveOrientation Orientation { get; set; }

        internal override Bitmap Apply(Bitmap image)
        {
            int sw = image.Width, h = image.Height;
            double k = Angle / 180.0;
            int w = Math.Max(1, (int)Math.Round(sw * (1 - k)));
            int[] source = Pixels.Read(image);
            int[] target = new int[w * h];
            for (int x = 0; x < w; x++)
            {
                double t = w == 1 ? 0 : (double)x / (w - 1);
                double scale = 1 - k * (Orientation == PerspectiveOrientation.Left ? 1 - t : t);
                double top = h * (1 - scale) / 2;
                int sx = (int)(t * (sw - 1));
                for (int y = 0; y < h; y++)
                {
                    int sy = (int)Math.Floor((y - top) / scale);
                    if (sy >= 0 && sy < h)
                    {
                        target[y * w + x] = source[sy * sw + sx];
                    }
                }
            }
            Bitmap result = Pixels.Blank(w, h);
            Pixels.Write(result, target);
            return result;
        }
    }

    public enum PerspectiveOrientation
    {
        Left,
        Right
    }

    public class RoundCorners : Action
    {
        public int Roundness { get; set; }

        internal override Bitmap Apply(Bitmap image)
        {
            Bitmap result = Pixels.Blank(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(result))
            using (TextureBrush brush = new TextureBrush(image))
            using (GraphicsPath path = Pixels.RoundRectangle(new RectangleF(0, 0, image.Width, image.Height), Math.Min(Roundness, Math.Min(image.Width, image.Height) / 2)))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(brush, path);
            }
            return result;
        }
    }

    public class GlassTable : Action
    {
        public int ReflectionOpacity { get; set; }

        public int ReflectionPercentage { get; set; }

        internal override Bitmap Apply(Bitmap image)
        {
            int w = image.Width, h = image.Height, rh = h * ReflectionPercentage / 100;
            int[] source = Pixels.Read(image);
            int[] target = new int[w * (h + rh)];
            Array.Copy(source, target, source.Length);
            for (int y = 0; y < rh; y++)
            {
                double fade = ReflectionOpacity / 100.0 * (1 - (double)y / rh);
                for (int x = 0; x < w; x++)
                {
                    int c = source[(h - 1 - y) * w + x];
                    target[(h + y) * w + x] = Pixels.Clamp((c >> 24 & 255) * fade) << 24 | c & 0xFFFFFF;
                }
            }
            Bitmap result = Pixels.Blank(w, h + rh);
            Pixels.Write(result, target);
            return result;
        }
    }
}
