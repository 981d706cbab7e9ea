// Stand-in for DevExpress WinForms: the settings of an image drop-down editor: how the picture is sized.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemImageEdit : RepositoryItemButtonEdit
    {
        public PictureSizeMode SizeMode { get; set; }
    }
}
