/*
 * Edits Image members with a zoomable picture control for detail views and a squeezed,
 * 100-pixel-high item for list cells. PicturePropertyEditor keeps the TigerPictureEdit it creates,
 * so the Disable setter can later strip the control's menu and double-click behaviour. Until then,
 * a left double-click inside the picture fires one entry of the control's context menu.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Xpo.Metadata;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

namespace QuabeRa.Desktop.Common {
    [PropertyEditor(typeof(Image), false)]
    public class PicturePropertyEditor : DXPropertyEditor {
        /// <summary>
        /// Only CreateControlCore assigns this field, and Disable dereferences it, so Disable must
        /// not be set before the control exists.
        /// </summary>
        TigerPictureEdit editor;
        public PicturePropertyEditor(Type objectType, IModelMemberViewItem info) : base(objectType, info) { }
        protected override object CreateControlCore() {
            editor = new TigerPictureEdit();
            // The prompts differ: the detail control asks for a double-click, while list cells
            // show a blank.
            editor.Properties.NullText = "Double Click to Add Image";
            editor.Enabled = AllowEdit.ResultValue;

            return editor;
        }
        protected override RepositoryItem CreateRepositoryItem() {
            // Squeeze shows the image at its own size unless it is bigger than the cell, and then
            // shrinks it to fit.
            RepositoryItemPictureEdit item = new RepositoryItemPictureEdit() { SizeMode = PictureSizeMode.Squeeze };
            item.AutoHeight = true;
            item.CustomHeight = 100;
            item.NullText = " ";

            return item;
        }

        public bool Disable {
            set { editor.Disable = value; }
        }
    }

    class TigerPictureEdit : PictureEdit {
        private bool _Disable = false;

        public TigerPictureEdit() {
            Properties.NullText = " ";
            Properties.SizeMode = PictureSizeMode.Zoom;
            Properties.ShowMenu = true;
            Properties.ShowScrollBars = true;
            Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.True;
            Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
        }

        /// <summary>
        /// True hides the menu, scroll bars, zoom and camera items and stops double-click handling;
        /// false shows the menu again.
        /// </summary>
        public bool Disable {
            set {
                _Disable = value;
                if (value) {
                    Properties.ShowMenu = false;
                    Properties.ShowScrollBars = false;
                    Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
                    Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Never;
                } else {
                    Properties.ShowMenu = true;
                }
            }
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            base.OnMouseDoubleClick(e);
            if (_Disable) return;
            // Acts only on a real left double-click, with the menu shown, the editor writable and
            // the hit inside the picture area, and then fires the click of the menu entry at index
            // 4.
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && Properties.ShowMenu && !Properties.ReadOnly) {
                if (ViewInfo.CalcHitInfo(new Point(e.X, e.Y)).IsInEdit) {
                    Menu.Items[4].GenerateClickEvent();
                }
            }
        }
    }
}
