using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;

namespace Brander.Controls
{
    /// <summary>
    /// Lists the items of one kind with Add and Remove and edits the selected one. OK keeps the
    /// changes; Cancel puts the items back as they were: added items go, removed ones stay and
    /// edited ones get their values back
    /// </summary>
    public abstract class ItemListControl : PropertyDialogControl
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly List<XPBaseObject> added = new List<XPBaseObject>();
        private readonly List<XPBaseObject> removed = new List<XPBaseObject>();
        private readonly Dictionary<XPBaseObject, object[]> values = new Dictionary<XPBaseObject, object[]>();
        private Func<XPBaseObject> create;
        private Action keep;

        protected ItemListControl()
        {
            SimpleButton addButton = new SimpleButton { Text = "Add", Dock = DockStyle.Top };
            SimpleButton removeButton = new SimpleButton { Text = "Remove", Dock = DockStyle.Top };
            addButton.Click += (sender, e) => Add(create());
            removeButton.Click += (sender, e) => Remove(list.SelectedItem as XPBaseObject);
            list.SelectedIndexChanged += (sender, e) => Edit(list.SelectedItem);
            Panel side = new Panel { Dock = DockStyle.Left, Width = 180 };
            side.Controls.AddRange(new Control[] { list, removeButton, addButton });
            Controls.Add(side);
            Edit(null);
        }

        /// <summary>
        /// Shows the items and keeps their values for Cancel
        /// </summary>
        /// <param name="items">the items listed</param>
        /// <param name="create">makes a new item in its list</param>
        /// <param name="displayMember">the property an item is listed by</param>
        /// <param name="keep">what OK does beyond keeping the changes, or null</param>
        protected void Initialize(IEnumerable<XPBaseObject> items, Func<XPBaseObject> create, string displayMember, Action keep)
        {
            this.create = create;
            this.keep = keep;
            list.DisplayMember = displayMember;
            foreach (XPBaseObject item in items)
            {
                values[item] = item.ClassInfo.PersistentProperties.Where(m => !m.IsKey).Select(m => m.GetValue(item)).ToArray();
                Show(item);
            }
        }

        private void Add(XPBaseObject item)
        {
            added.Add(item);
            list.SelectedIndex = Show(item);
        }

        /// <summary>
        /// Takes an item off the list; it is deleted on OK
        /// </summary>
        private void Remove(XPBaseObject item)
        {
            if (item != null)
            {
                removed.Add(item);
                list.Items.Remove(item);
            }
        }

        private int Show(XPBaseObject item)
        {
            ((INotifyPropertyChanged)item).PropertyChanged += (sender, e) =>
            {
                int index = list.Items.IndexOf(item);
                if (index >= 0)
                {
                    list.Items[index] = item;
                }
            };
            return list.Items.Add(item);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Form form = Parent as Form;
            if (form != null)
            {
                form.FormClosed += (sender, args) => Closed(form.DialogResult);
            }
        }

        private void Closed(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                removed.ForEach(item => item.Delete());
                keep?.Invoke();
                return;
            }
            added.ForEach(item => item.Delete());
            foreach (var item in values)
            {
                var members = item.Key.ClassInfo.PersistentProperties.Where(m => !m.IsKey).ToList();
                for (int i = 0; i < members.Count; i++)
                {
                    members[i].SetValue(item.Key, item.Value[i]);
                }
            }
        }
    }
}
