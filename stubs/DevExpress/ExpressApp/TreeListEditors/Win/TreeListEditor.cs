// Stand-in for DevExpress XAF tree list editors: the list editor that shows a list view's objects in a tree list,
// with a footer when asked.
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.XtraTreeList;
using System.Windows.Forms;

namespace DevExpress.ExpressApp.TreeListEditors.Win
{
    public class TreeListEditor : GridListEditor
    {
        public TreeListEditor(IModelListView model)
            : base(model)
        {
        }

        public TreeList TreeList { get; private set; }

        public bool IsFooterVisible
        {
            get { return TreeList.Footer.Visible; }
            set { TreeList.Footer.Visible = value; }
        }

        internal override object CreateControlsCore()
        {
            TreeList = new TreeList((DataGridView)base.CreateControlsCore());
            return TreeList;
        }
    }
}
