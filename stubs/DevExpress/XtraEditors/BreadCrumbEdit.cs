// Stand-in for DevExpress WinForms: a path editor: a button editor whose text is its path; a path typed (Enter or
// leaving the box) or chosen from the drop-down (the history and the nodes under the current path, asked for through
// QueryChildNodes) is validated through ValidatePath before it is taken and PathChanged is raised.
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BreadCrumbEdit : ButtonEdit
    {
        string path;

        public BreadCrumbEdit()
        {
            TextBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Path = TextBox.Text;
                }
            };
            TextBox.Leave += (s, e) => Path = TextBox.Text;
        }

        public new RepositoryItemBreadCrumbEdit Properties
        {
            get { return (RepositoryItemBreadCrumbEdit)base.Properties; }
        }

        public event BreadCrumbPathChangedEventHandler PathChanged;

        public string Path
        {
            get { return path; }
            set
            {
                if (value == path || !Properties.Validate(value))
                {
                    EditValue = path;
                    return;
                }
                path = value;
                EditValue = value;
                PathChanged?.Invoke(this, new BreadCrumbPathChangedEventArgs());
            }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemBreadCrumbEdit();
        }

        protected override void OnButtonClick(EditorButton button)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (BreadCrumbHistoryItem item in Properties.History)
            {
                string itemPath = item.Path;
                menu.Items.Add(itemPath, null, (s, e) => Path = itemPath);
            }
            BreadCrumbNode current = new BreadCrumbNode(path, path);
            Properties.QueryChildren(current);
            foreach (BreadCrumbNode child in current.ChildNodes.OrderBy(n => Properties.SortNodesByCaption ? n.Caption : null))
            {
                string childPath = child.Path;
                menu.Items.Add(child.Caption, null, (s, e) => Path = childPath);
            }
            menu.Closed += (s, e) => menu.BeginInvoke(new MethodInvoker(menu.Dispose));
            menu.Show(this, 0, Height);
            base.OnButtonClick(button);
        }
    }
}
