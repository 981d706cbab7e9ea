// Stand-in for DevExpress WinForms: a node of a path editor (its caption and value; its path is its parent's
// path and its value) and the path editor's history items, events and modes.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class BreadCrumbNode
    {
        public BreadCrumbNode()
        {
            ChildNodes = new BreadCrumbNodeCollection(this);
        }

        public BreadCrumbNode(string caption, object value)
            : this()
        {
            Caption = caption;
            Value = value;
        }

        public BreadCrumbNode(string caption, object value, bool populateOnDemand)
            : this(caption, value)
        {
            PopulateOnDemand = populateOnDemand;
        }

        public string Caption { get; set; }

        public object Value { get; set; }

        public bool Persistent { get; set; }

        public bool PopulateOnDemand { get; set; }

        public bool ShowCaption { get; set; }

        public BreadCrumbNode Parent { get; internal set; }

        public BreadCrumbNodeCollection ChildNodes { get; private set; }

        public string Path
        {
            get { return Parent == null ? Convert.ToString(Value) : System.IO.Path.Combine(Parent.Path, Convert.ToString(Value)); }
        }
    }

    public class BreadCrumbNodeCollection : List<BreadCrumbNode>
    {
        readonly BreadCrumbNode owner;

        public BreadCrumbNodeCollection(BreadCrumbNode owner)
        {
            this.owner = owner;
        }

        public new void Add(BreadCrumbNode node)
        {
            node.Parent = owner;
            base.Add(node);
        }
    }

    public class BreadCrumbHistoryItem
    {
        public BreadCrumbHistoryItem(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    public enum BreadCrumbMode
    {
        List,
        Edit
    }

    public enum BreadCrumbValidatePathResult
    {
        Cancel,
        CreateNodes
    }

    public class BreadCrumbQueryChildNodesEventArgs : EventArgs
    {
        public BreadCrumbQueryChildNodesEventArgs(BreadCrumbNode node)
        {
            Node = node;
        }

        public BreadCrumbNode Node { get; private set; }
    }

    public class BreadCrumbValidatePathEventArgs : EventArgs
    {
        public BreadCrumbValidatePathEventArgs(string path)
        {
            Path = path;
            ValidationResult = BreadCrumbValidatePathResult.CreateNodes;
        }

        public string Path { get; private set; }

        public BreadCrumbValidatePathResult ValidationResult { get; set; }
    }

    public class BreadCrumbNewNodeAddingEventArgs : EventArgs
    {
        public BreadCrumbNewNodeAddingEventArgs(BreadCrumbNode node)
        {
            Node = node;
        }

        public BreadCrumbNode Node { get; private set; }
    }

    public class BreadCrumbPathChangedEventArgs : EventArgs
    {
    }

    public delegate void BreadCrumbPathChangedEventHandler(object sender, BreadCrumbPathChangedEventArgs e);
}
