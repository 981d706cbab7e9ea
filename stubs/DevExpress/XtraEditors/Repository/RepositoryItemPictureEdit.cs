// Stand-in for DevExpress WinForms: the settings of a picture editor: context menu on or off, read-only.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public RepositoryItemPictureEdit()
        {
            ShowMenu = true;
        }

        public bool ShowMenu { get; set; }
    }
}
