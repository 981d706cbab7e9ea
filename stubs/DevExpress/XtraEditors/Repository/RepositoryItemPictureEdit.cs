// Stand-in for DevExpress WinForms: the settings of a picture editor: context menu on or off, read-only, how the
// picture is sized.
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public RepositoryItemPictureEdit()
        {
            ShowMenu = true;
            SizeMode = PictureSizeMode.Zoom;
        }

        public bool ShowMenu { get; set; }

        public PictureSizeMode SizeMode { get; set; }

        public bool ShowScrollBars { get; set; }

        public DefaultBoolean ShowZoomSubMenu { get; set; }

        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }

        public int CustomHeight { get; set; }
    }
}
