// Stand-in for DevExpress WinForms: draws one kind of element (panel, border, button) in a skin's colour.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
    public enum ObjectPart
    {
        GroupPanel,
        Border,
        Button
    }

    public class ObjectPainter
    {
        readonly ObjectPart part;
        readonly Color color;

        public ObjectPainter(ObjectPart part, Color color)
        {
            this.part = part;
            this.color = color;
        }

        /// <summary>
        /// This stub paints flat shades of one colour, while DevExpress skin painters draw the
        /// skin's own element images.
        /// </summary>
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = e.Bounds;
            if (g == null || r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            switch (part)
            {
                case ObjectPart.GroupPanel:
                    using (Brush b = new SolidBrush(ControlPaint.Light(color, 0.6f)))
                    {
                        g.FillRectangle(b, r);
                    }
                    break;
                case ObjectPart.Border:
                    using (Pen p = new Pen(ControlPaint.Dark(color, 0.2f)))
                    {
                        g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
                    }
                    break;
                default:
                    using (Brush b = new LinearGradientBrush(r, ControlPaint.Light(color, 0.3f), color, LinearGradientMode.Vertical))
                    using (Pen p = new Pen(ControlPaint.Dark(color, 0.3f)))
                    {
                        g.FillRectangle(b, r);
                        g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
                    }
                    break;
            }
        }
    }
}
