// Stand-in for DevExpress WinForms: the settings of a long text editor: its length (0: no limit), scroll bars and
// how its pop-up opens (stored values).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
    {
        public int MaxLength { get; set; }

        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;

        public bool ShowIcon { get; set; }
    }
}
