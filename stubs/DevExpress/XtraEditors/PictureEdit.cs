// Stand-in for DevExpress WinForms: an image editor (a PictureBox) whose edit value is its image; a right
// click opens its picture menu (cut, copy, paste, delete, load, save). Settings other than Zoom (the size mode set
// on the box) size the picture (Clip: actual size at the top left; Squeeze: shrunk to fit when larger); the null text
// shows while there is no picture.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : PictureBox, IPictureMenu
    {
        PictureMenu menu;
        object editValue;

        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit();
            ViewInfo = new PictureEditViewInfo(this);
            BorderStyle = BorderStyle.FixedSingle;
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        public RepositoryItemPictureEdit Properties { get; private set; }

        public PictureEditViewInfo ViewInfo { get; private set; }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// The image shown; setting it also sets EditValue.
        /// </summary>
        public new Image Image
        {
            get { return base.Image; }
            set { EditValue = value; }
        }

        /// <summary>
        /// An Image, or the bytes of one.
        /// </summary>
        [Bindable(true)]
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                editValue = value;
                base.Image = ToImage(value);
                if (EditValueChanged != null)
                {
                    EditValueChanged(this, EventArgs.Empty);
                }
            }
        }

        static Image ToImage(object value)
        {
            Image image = value as Image;
            byte[] bytes = value as byte[];
            if (image == null && bytes != null && bytes.Length > 0)
            {
                image = Image.FromStream(new MemoryStream(bytes));
            }
            return image;
        }

        protected virtual PictureMenu Menu
        {
            get { return menu ?? (menu = new PictureMenu(this)); }
        }

        Control IPictureMenu.OwnerControl
        {
            get { return this; }
        }

        bool IPictureMenu.ReadOnly
        {
            get { return Properties.ReadOnly; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (Properties.SizeMode != PictureSizeMode.Zoom)
            {
                bool larger = Image != null && (Image.Width > ClientSize.Width || Image.Height > ClientSize.Height);
                PictureBoxSizeMode mode = Properties.SizeMode == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : larger ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
                if (SizeMode != mode)
                {
                    SizeMode = mode;
                }
            }
            base.OnPaint(pe);
            if (Image == null && !string.IsNullOrEmpty(Properties.NullText))
            {
                TextRenderer.DrawText(pe.Graphics, Properties.NullText, Font, ClientRectangle, SystemColors.GrayText);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && Properties.ShowMenu)
            {
                Menu.Show(e.Location);
            }
        }
    }
}
