// Stand-in for DevExpress WinForms: the settings of a picture editor: context menu on or off, read-only, how the
// picture is sized.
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
    }
}
