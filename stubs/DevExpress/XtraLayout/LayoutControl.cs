// Stand-in for DevExpress WinForms: a container laying out its items top to bottom (caption at the left when
// shown, control across the width; the last item takes the rest of the height); the layout (item order,
// captions, heights) is saved to and restored from XML: written items are matched by name on restore (made anew
// unless DiscardOldItems) and put in the written order.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.XtraLayout.Customization;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// Items are only stacked here in one column, with a 100-pixel caption at the left and the last
    /// item stretched. DevExpress instead arranges items in rows and columns that can be resized
    /// and dragged.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize, IXtraSupportDeserializeCollectionItem
    {
        const int LabelWidth = 100;
        const int Spacing = 4;

        int updateCount;
        int restoredCount;

        public LayoutControl()
        {
            Root = new LayoutControlGroup();
            Root.OwnerControl = this;
            Root.Name = "Root";
            OptionsSerialization = new LayoutSerializationOptions();
            AllowCustomization = true;
            AutoScroll = true;
        }

        [Browsable(false)]
        public LayoutControlGroup Root { get; private set; }

        /// <summary>
        /// Every item of the layout, the root group first.
        /// </summary>
        [Browsable(false)]
        [XtraSerializableProperty(XtraSerializationVisibility.Collection)]
        public IList<BaseLayoutItem> Items
        {
            get { return new[] { (BaseLayoutItem)Root }.Concat(Root.AllItems()).ToList().AsReadOnly(); }
        }

        [Browsable(false)]
        public LayoutSerializationOptions OptionsSerialization { get; private set; }

        public bool AllowCustomization { get; set; }

        public LayoutControlItem AddItem()
        {
            return Root.AddItem();
        }

        public void Remove(BaseLayoutItem item)
        {
            if (item == null || item == Root || item.Parent == null)
            {
                return;
            }
            LayoutControlItem controlItem = item as LayoutControlItem;
            if (controlItem != null)
            {
                Controls.Remove(controlItem.Label);
                if (controlItem.Control != null)
                {
                    Controls.Remove(controlItem.Control);
                }
            }
            item.Parent.RemoveItem(item);
            UpdateLayout();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
            UpdateLayout();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        internal void AttachControls(BaseLayoutItem item)
        {
            LayoutControlItem controlItem = item as LayoutControlItem;
            if (controlItem == null)
            {
                return;
            }
            if (!Controls.Contains(controlItem.Label))
            {
                Controls.Add(controlItem.Label);
            }
            if (controlItem.Control != null && !Controls.Contains(controlItem.Control))
            {
                Controls.Add(controlItem.Control);
            }
        }

        internal void UpdateLayout()
        {
            if (updateCount == 0)
            {
                PerformLayout();
                Invalidate();
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (updateCount > 0 || Root == null)
            {
                return;
            }
            List<LayoutControlItem> items = Root.AllItems().OfType<LayoutControlItem>().ToList();
            int width = ClientSize.Width - Padding.Horizontal - 2 * Spacing;
            int y = Padding.Top + Spacing + AutoScrollPosition.Y;
            for (int i = 0; i < items.Count; i++)
            {
                LayoutControlItem item = items[i];
                int height = item.Height > 0 ? item.Height : item.NaturalHeight > 0 ? item.NaturalHeight : 20;
                if (i == items.Count - 1)
                {
                    height = Math.Max(height, ClientSize.Height - y - Spacing);
                }
                int x = Padding.Left + Spacing;
                item.Label.Visible = item.TextVisible;
                if (item.TextVisible)
                {
                    item.Label.Text = item.Text;
                    item.Label.SetBounds(x, y, LabelWidth, Math.Min(height, 24));
                    x += LabelWidth + Spacing;
                }
                if (item.Control != null)
                {
                    item.Control.SetBounds(x, y, Math.Max(width - (x - Padding.Left - Spacing), 10), height);
                }
                y += height + Spacing;
            }
        }

        #region Layout saving

        public void SaveLayoutToStream(Stream stream)
        {
            new XmlXtraSerializer().SerializeObject(this, stream, "LayoutControl");
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            new XmlXtraSerializer().DeserializeObject(this, stream, "LayoutControl");
        }

        object IXtraSupportDeserializeCollectionItem.CreateCollectionItem(string propertyName, XtraItemEventArgs e)
        {
            if (e.Index == 0)
            {
                restoredCount = 0;
            }
            XtraPropertyInfo nameInfo = e.Item.ChildProperties["Name"];
            string name = nameInfo == null ? null : nameInfo.Value as string;
            BaseLayoutItem item = Items.FirstOrDefault(i => i.Name == name);
            if (item == null && !OptionsSerialization.DiscardOldItems && e.Item.PropertyType == typeof(LayoutControlItem))
            {
                item = AddItem();
            }
            return item;
        }

        /// <summary>
        /// Restored items of the root group come first, in the written order.
        /// </summary>
        void IXtraSupportDeserializeCollectionItem.SetIndexCollectionItem(string propertyName, XtraSetItemIndexEventArgs e)
        {
            BaseLayoutItem item = (BaseLayoutItem)e.CollectionItem;
            if (item.Parent == Root)
            {
                Root.MoveItem(item, restoredCount++);
            }
            UpdateLayout();
        }

        #endregion

        /// <summary>
        /// This stub opens the form as a modal dialog. In DevExpress the form floats beside the
        /// layout, which stays in customization mode while the form is open.
        /// </summary>
        public void ShowCustomizationForm()
        {
            if (!AllowCustomization)
            {
                return;
            }
            using (CustomizationForm form = new CustomizationForm(this))
            {
                form.ShowDialog(FindForm());
            }
        }

        /// <summary>
        /// Moves an item of the root group to a new place in its order.
        /// </summary>
        internal void MoveItem(BaseLayoutItem item, int index)
        {
            item.Parent.MoveItem(item, index);
            UpdateLayout();
        }
    }
}
