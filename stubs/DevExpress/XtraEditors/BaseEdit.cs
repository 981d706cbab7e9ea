// Stand-in for DevExpress WinForms: the base of the editors: an edit value, its change event and the settings
// (repository item) the editor was made from, or those its kind is registered with.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public abstract class BaseEdit : Control, ISupportInitialize
    {
        object editValue;
        RepositoryItem properties;

        public RepositoryItem Properties
        {
            get { return properties ?? (properties = CreateRegisteredItem() ?? CreateRepositoryItem()); }
        }

        RepositoryItem CreateRegisteredItem()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors.FirstOrDefault(e => e.Name == EditorTypeName && e.EditorType == GetType());
            return info == null ? null : (RepositoryItem)Activator.CreateInstance(info.PropertiesType);
        }

        protected abstract RepositoryItem CreateRepositoryItem();

        public virtual string EditorTypeName
        {
            get { return GetType().Name; }
        }

        internal void AssignProperties(RepositoryItem item)
        {
            properties = item;
            OnPropertiesChanged();
        }

        protected virtual void OnPropertiesChanged()
        {
        }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                editValue = value;
                ShowEditValue(value);
                OnEditValueChanged();
            }
        }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// Shows the value in the inner control.
        /// </summary>
        protected virtual void ShowEditValue(object value)
        {
        }

        /// <summary>
        /// Takes a value the user entered in the inner control.
        /// </summary>
        protected void SetValueFromUser(object value)
        {
            if (Equals(editValue, value))
            {
                return;
            }
            editValue = value;
            OnEditValueChanged();
        }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null)
            {
                EditValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Key events of the inner control are raised as the editor's own.
        /// </summary>
        protected void ForwardKeys(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Click += (s, e) => OnClick(e);
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(true);
        }
    }
}
