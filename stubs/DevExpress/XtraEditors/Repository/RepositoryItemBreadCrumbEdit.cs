// Stand-in for DevExpress WinForms: the settings of a path editor: its root nodes, history, the events that
// validate a path and fill a node's children (a new node is announced through NewNodeAdding), glyph and mode.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemBreadCrumbEdit : RepositoryItemButtonEdit
    {
        public List<BreadCrumbNode> Nodes { get; } = new List<BreadCrumbNode>();

        public List<BreadCrumbHistoryItem> History { get; } = new List<BreadCrumbHistoryItem>();

        public Image RootGlyph { get; set; }

        public bool ShowRootGlyph { get; set; }

        public BreadCrumbMode BreadCrumbMode { get; set; }

        public bool SortNodesByCaption { get; set; }

        public event EventHandler<BreadCrumbNewNodeAddingEventArgs> NewNodeAdding;

        public event EventHandler<BreadCrumbValidatePathEventArgs> ValidatePath;

        public event EventHandler<BreadCrumbQueryChildNodesEventArgs> QueryChildNodes;

        internal bool Validate(string path)
        {
            BreadCrumbValidatePathEventArgs e = new BreadCrumbValidatePathEventArgs(path);
            ValidatePath?.Invoke(this, e);
            return e.ValidationResult != BreadCrumbValidatePathResult.Cancel;
        }

        internal void QueryChildren(BreadCrumbNode node)
        {
            QueryChildNodes?.Invoke(this, new BreadCrumbQueryChildNodesEventArgs(node));
            foreach (BreadCrumbNode child in node.ChildNodes)
            {
                NewNodeAdding?.Invoke(this, new BreadCrumbNewNodeAddingEventArgs(child));
            }
        }
    }
}
