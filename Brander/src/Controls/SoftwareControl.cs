/*
 * Edits four fields of a SoftwareObject in a layout control that is exposed as SoftwareLayout. The
 * items are added in the order title, version, skin, icon. Each editor writes its value straight
 * back to the software when it changes. Because those handlers use the software that Initialize
 * sets, Initialize must run before any edit.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Brander.Editors;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Shows a software's title, version, skin and icon in the brand's layout
    /// </summary>
    public class SoftwareControl : XtraUserControl
    {
        private readonly TextEdit titleEdit = new TextEdit();
        private readonly TextEdit versionEdit = new TextEdit();
        private readonly SoftwareSkinEditor skinEdit = new SoftwareSkinEditor();
        private readonly IconPictureEdit iconEdit = new IconPictureEdit { Height = 96, SizeMode = PictureBoxSizeMode.CenterImage };
        private SoftwareObject software;

        public SoftwareControl()
        {
            SoftwareLayout = new LayoutControl { Dock = DockStyle.Fill };
            Controls.Add(SoftwareLayout);
            AddItem("Title", titleEdit);
            AddItem("Version", versionEdit);
            AddItem("Skin", skinEdit);
            AddItem("Icon", iconEdit);
            titleEdit.EditValueChanged += (sender, e) => software.SoftwareTitle = titleEdit.Text;
            versionEdit.EditValueChanged += (sender, e) => software.SoftwareVersion = versionEdit.Text;
            skinEdit.EditValueChanged += (sender, e) => software.SoftwareSkin = skinEdit.Text;
            // Only the picture's path is stored on the software, not the image.
            iconEdit.EditValueChanged += (sender, e) => software.IconPath = iconEdit.ImagePath;
        }

        public LayoutControl SoftwareLayout { get; private set; }

        public void Initialize(SoftwareObject software)
        {
            // Set before the editors are filled, because filling them can fire the change
            // handlers, which write to this object.
            this.software = software;
            titleEdit.Text = software.SoftwareTitle;
            versionEdit.Text = software.SoftwareVersion;
            skinEdit.Text = software.SoftwareSkin;
            iconEdit.ImagePath = software.IconPath;
        }

        private void AddItem(string caption, Control control)
        {
            // Each call adds one more captioned item that holds the given editor.
            LayoutControlItem item = SoftwareLayout.AddItem();
            item.Text = caption;
            item.Control = control;
        }
    }
}
