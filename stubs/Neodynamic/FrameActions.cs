// Stand-in for Neodynamic ImageDraw: shadows (softness 0 to 100 blurs by up to 10 pixels) and frames. The drop shadow
// lies 10 pixels away towards the angle (degrees, clockwise from the right); the perspective shadow falls behind the
// image from its bottom edge, the length a percentage of its height, leaning right by the angle (percent of the
// length). Film strip, Polaroid and mail stamp are Width by Height, the image inside their bands or padding.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Neodynamic.SDK
{
    public class DropShadow : Action
    {
        public int Angle { get; set; }

        public Color Color { get; set; }

        public int Softness { get; set; }

        public int Opacity { get; set; }

        internal override Bitmap Apply(Bitmap image)
        {
            int blur = Softness / 10;
            int dx = (int)Math.Round(10 * Math.Cos(Angle * Math.PI / 180)), dy = (int)Math.Round(10 * Math.Sin(Angle * Math.PI / 180));
            Bitmap result = Pixels.Blank(image.Width + Math.Abs(dx) + 2 * blur, image.Height + Math.Abs(dy) + 2 * blur);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(Pixels.Silhouette(image, Color, Opacity), blur + Math.Max(dx, 0), blur + Math.Max(dy, 0), image.Width, image.Height);
            }
            Pixels.Blur(result, Color, blur);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(image, blur + Math.Max(-dx, 0), blur + Math.Max(-dy, 0), image.Width, image.Height);
            }
            return result;
        }
    }

    public class PerspectiveShadow : Action
    {
        public Color Color { get; set; }

        public int Length { get; set; }

        public int Softness { get; set; }

        public int Angle { get; set; }

        public int WidthPercentage { get; set; }

        internal override Bitmap Apply(Bitmap image)
        {
            int blur = Softness / 10, length = image.Height * Length / 100, width = image.Width * WidthPercentage / 100, lean = length * Angle / 100;
            if (length == 0 || width == 0)
            {
                return image;
            }
            Bitmap result = Pixels.Blank(Math.Max(image.Width, lean + width) + 2 * blur, image.Height + 2 * blur);
            using (Graphics g = Graphics.FromImage(result))
            {
                int top = blur + image.Height - length;
                g.DrawImage(Pixels.Silhouette(image, Color, 100), new[] { new Point(blur + lean, top), new Point(blur + lean + width, top), new Point(blur, blur + image.Height) });
            }
            Pixels.Blur(result, Color, blur);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(image, blur, blur, image.Width, image.Height);
            }
            return result;
        }
    }

    public class Filmstrip : Action
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public int Roundness { get; set; }

        internal override Bitmap Apply(Bitmap image)
        {
            int band = Math.Max(8, Height / 8), hole = band / 2;
            Bitmap result = Pixels.Blank(Width, Height + 2 * band);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.Black);
                g.DrawImage(image, Pixels.Fit(image.Size, new Rectangle(0, band, Width, Height)));
                g.CompositingMode = CompositingMode.SourceCopy;
                for (int x = hole / 2; x + hole <= Width; x += 2 * hole)
                {
                    foreach (int y in new[] { band / 4, band + Height + band / 4 })
                    {
                        using (GraphicsPath path = Pixels.RoundRectangle(new RectangleF(x, y, hole, hole), Math.Min(Roundness, hole / 2)))
                        {
                            g.FillPath(Brushes.Transparent, path);
                        }
                    }
                }
            }
            return result;
        }
    }

    public class Polaroid : Action
    {
        public Fill Background { get; } = new Fill();

        public Color BorderColor { get; set; }

        public Color ForeColor { get; set; }

        public FontInfo Font { get; } = new FontInfo();

        public string Text { get; set; }

        public Insets ImagePadding { get; } = new Insets();

        public int Width { get; set; }

        public int Height { get; set; }

        internal override Bitmap Apply(Bitmap image)
        {
            Bitmap result = Pixels.Blank(Width, Height);
            Insets p = ImagePadding;
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Background.BackgroundColor);
                g.DrawImage(image, Pixels.Fit(image.Size, new Rectangle(p.Left, p.Top, Width - p.Left - p.Right, Height - p.Top - p.Bottom)));
                using (Pen pen = new Pen(BorderColor))
                {
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
                if (!string.IsNullOrEmpty(Text))
                {
                    using (System.Drawing.Font font = new System.Drawing.Font(Font.Name, Math.Max(6, p.Bottom * 0.4f), Font.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
                    using (SolidBrush brush = new SolidBrush(ForeColor))
                    using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    {
                        g.DrawString(Text, font, brush, new RectangleF(0, Height - p.Bottom, Width, p.Bottom), format);
                    }
                }
            }
            return result;
        }
    }

    public class MailStamp : Action
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public Color ImageBorderColor { get; set; }

        public Insets ImagePadding { get; } = new Insets();

        internal override Bitmap Apply(Bitmap image)
        {
            int r = Math.Max(3, Math.Min(Width, Height) / 40);
            Insets p = ImagePadding;
            Bitmap result = Pixels.Blank(Width, Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.White);
                Rectangle inner = new Rectangle(2 * r + p.Left, 2 * r + p.Top, Width - 4 * r - p.Left - p.Right, Height - 4 * r - p.Top - p.Bottom);
                g.DrawImage(image, inner);
                using (Pen pen = new Pen(ImageBorderColor))
                {
                    g.DrawRectangle(pen, inner.X - 1, inner.Y - 1, inner.Width + 1, inner.Height + 1);
                }
                g.CompositingMode = CompositingMode.SourceCopy;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                for (int x = 0; x <= Width; x += 3 * r)
                {
                    g.FillEllipse(Brushes.Transparent, x - r, -r, 2 * r, 2 * r);
                    g.FillEllipse(Brushes.Transparent, x - r, Height - r, 2 * r, 2 * r);
                }
                for (int y = 0; y <= Height; y += 3 * r)
                {
                    g.FillEllipse(Brushes.Transparent, -r, y - r, 2 * r, 2 * r);
                    g.FillEllipse(Brushes.Transparent, Width - r, y - r, 2 * r, 2 * r);
                }
            }
            return result;
        }
    }

    public class FontInfo
    {
        public string Name { get; set; }

        public bool Bold { get; set; }
    }

    public class Insets
    {
        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }
    }
}
