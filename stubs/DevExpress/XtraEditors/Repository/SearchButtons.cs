// Stand-in for DevExpress WinForms: the clear and search buttons of a search box.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class ClearButton : EditorButton
    {
        public ClearButton() : base(ButtonPredefines.Clear)
        {
        }
    }

    public class SearchButton : EditorButton
    {
        public SearchButton() : base(ButtonPredefines.Search)
        {
        }
    }
}
