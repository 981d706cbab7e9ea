// Stand-in for DevExpress WinForms: a collection of bar or ribbon parts that raises Changed when it or one of
// its parts changes, so the control showing them rebuilds.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class ChangeNotifyingCollection<T> : Collection<T>, IChangeSource
    {
        public event EventHandler Changed;

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Hook(item, true);
            OnChanged();
        }

        protected override void SetItem(int index, T item)
        {
            Hook(this[index], false);
            base.SetItem(index, item);
            Hook(item, true);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            Hook(this[index], false);
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
            {
                Hook(item, false);
            }
            base.ClearItems();
            OnChanged();
        }

        void Hook(T item, bool add)
        {
            IChangeSource source = item as IChangeSource;
            if (source == null)
            {
                return;
            }
            source.Changed -= ItemChanged;
            if (add)
            {
                source.Changed += ItemChanged;
            }
        }

        void ItemChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        protected void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
