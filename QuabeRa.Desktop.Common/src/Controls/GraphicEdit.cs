/*
 * Extends a picture editor so that a left double-click inside its edit area, when the menu is
 * shown and editing is allowed, clicks one of its context-menu items, and an image loaded through
 * that menu raises ImageLoaded. The menu is built on first access and subscribed once, and the
 * control tags the menu with itself on every access.
 */
using System;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace QuabeRa.Desktop.Common.Controls
{
    internal class GraphicEdit : PictureEdit
    {
        public event EventHandler ImageLoaded;

        private GraphicImageMenu menu;

        public GraphicEdit()
        {
            this.Properties.SizeMode = PictureSizeMode.Clip;
        }

        protected override void OnMouseDoubleClick(
            System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;
            if (e.Clicks != 2)
                return;
            if (!this.Properties.ShowMenu)
                return;
            if (this.Properties.ReadOnly)
                return;
            // Hit-testing stops double-clicks outside the edit area from acting.
            if (!this.ViewInfo.CalcHitInfo(
                new System.Drawing.Point(e.X, e.Y)).IsInEdit)
            {
                return;
            }

            this.Menu.Items[4].GenerateClickEvent();
        }

        protected override PictureMenu Menu
        {
            get
            {
                if (menu == null)
                {
                    menu = new GraphicImageMenu(this);
                    menu.Image_Loaded += new EventHandler(MenuImageLoaded);
                }
                // Set on every access because the menu's save handler reaches the image through
                // Tag.
                menu.Tag = this;
                return menu;
            }
        }

        /// <summary>
        /// Passes the menu's sender on, so handlers see the menu rather than this control.
        /// </summary>
        private void MenuImageLoaded(object sender, EventArgs e)
        {
            if (ImageLoaded != null)
            {
                ImageLoaded(sender, e);
            }
        }
    }
}
