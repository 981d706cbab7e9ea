// Stand-in for DevExpress WinForms: the context menu of a picture editor: Cut, Copy, Paste, Delete, Load, Save
// (in that order in Items), shown as a context menu strip; Load and Save use file dialogs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors.Controls
{
    public class PictureMenu : DXSubMenuItem
    {
        public PictureMenu(IPictureMenu menuControl)
            : base(null)
        {
            MenuControl = menuControl;
            // Only these six items are ever built. The camera item that DevExpress can add through
            // the settings' ShowCameraMenuItem never appears here.
            Items = new List<DXMenuItem>
            {
                new DXMenuItem("Cut", (s, e) => OnClickedCut(s, e)),
                new DXMenuItem("Copy", (s, e) => OnClickedCopy(s, e)),
                new DXMenuItem("Paste", (s, e) => OnClickedPaste(s, e)),
                new DXMenuItem("Delete", (s, e) => OnClickedDelete(s, e)),
                new DXMenuItem("Load...", (s, e) => OnClickedLoad(s, e)),
                new DXMenuItem("Save As...", (s, e) => OnClickedSave(s, e))
            };
        }

        public IPictureMenu MenuControl { get; private set; }

        public object Tag { get; set; }

        protected Image Image
        {
            get { return MenuControl.EditValue as Image; }
        }

        /// <summary>
        /// Shows the menu at a point of the editor, with the items that apply enabled.
        /// </summary>
        public void Show(Point location)
        {
            bool hasImage = Image != null;
            bool canEdit = !MenuControl.ReadOnly;
            Items[0].Enabled = hasImage && canEdit;
            Items[1].Enabled = hasImage;
            Items[2].Enabled = canEdit && ClipboardHasImage();
            Items[3].Enabled = hasImage && canEdit;
            Items[4].Enabled = canEdit;
            Items[5].Enabled = hasImage;
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                if (!item.Visible)
                {
                    continue;
                }
                DXMenuItem current = item;
                ToolStripItem menuItem = strip.Items.Add(item.Caption, null, (s, e) => current.GenerateClickEvent());
                menuItem.Enabled = item.Enabled;
            }
            strip.Closed += (s, e) => strip.BeginInvoke(new MethodInvoker(strip.Dispose));
            strip.Show(MenuControl.OwnerControl, location);
        }

        public void PasteImage(Image image)
        {
            MenuControl.EditValue = image;
        }

        protected virtual void OnClickedCut(object sender, EventArgs e)
        {
            OnClickedCopy(sender, e);
            OnClickedDelete(sender, e);
        }

        protected virtual void OnClickedCopy(object sender, EventArgs e)
        {
            if (Image != null)
            {
                Clipboard.SetImage(Image);
            }
        }

        protected virtual void OnClickedPaste(object sender, EventArgs e)
        {
            if (ClipboardHasImage())
            {
                PasteImage(Clipboard.GetImage());
            }
        }

        protected virtual void OnClickedDelete(object sender, EventArgs e)
        {
            MenuControl.EditValue = null;
        }

        protected virtual void OnClickedLoad(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Image Files|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico;*.tif;*.tiff|All Files|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    PasteImage(Image.FromFile(dialog.FileName));
                }
            }
        }

        protected virtual void OnClickedSave(object sender, EventArgs e)
        {
            if (Image == null)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "PNG|*.png|Bitmap|*.bmp|JPEG|*.jpg";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ImageFormat format = dialog.FilterIndex == 2 ? ImageFormat.Bmp : dialog.FilterIndex == 3 ? ImageFormat.Jpeg : ImageFormat.Png;
                    Image.Save(dialog.FileName, format);
                }
            }
        }

        static bool ClipboardHasImage()
        {
            try
            {
                return Clipboard.ContainsImage();
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
