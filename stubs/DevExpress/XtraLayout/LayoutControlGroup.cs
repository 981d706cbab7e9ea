// Stand-in for DevExpress WinForms: a group of layout items, laid out top to bottom in their order; an item it
// adds gets a name of its own.
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// A group here is only an ordered list, drawn with no caption or border of its own, and
    /// OnLayout stacks the items of nested groups in the same single column. A DevExpress group
    /// draws its caption and border and lays out its own items.
    /// </summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();

        internal LayoutControl OwnerControl { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IList<BaseLayoutItem> Items
        {
            get { return items.AsReadOnly(); }
        }

        public LayoutControlItem AddItem()
        {
            LayoutControlItem item = new LayoutControlItem();
            AddItem(item);
            item.Name = "layoutControlItem" + (Owner == null ? items.Count : Owner.Items.Count - 1);
            return item;
        }

        public void AddItem(BaseLayoutItem item)
        {
            if (item.Parent != null)
            {
                item.Parent.RemoveItem(item);
            }
            item.Parent = this;
            items.Add(item);
            LayoutControl owner = Owner;
            if (owner != null)
            {
                owner.AttachControls(item);
                owner.UpdateLayout();
            }
        }

        internal void RemoveItem(BaseLayoutItem item)
        {
            items.Remove(item);
            item.Parent = null;
        }

        internal void MoveItem(BaseLayoutItem item, int index)
        {
            items.Remove(item);
            items.Insert(System.Math.Max(0, System.Math.Min(index, items.Count)), item);
        }

        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            foreach (BaseLayoutItem item in items)
            {
                yield return item;
                LayoutControlGroup group = item as LayoutControlGroup;
                if (group != null)
                {
                    foreach (BaseLayoutItem child in group.AllItems())
                    {
                        yield return child;
                    }
                }
            }
        }
    }
}
