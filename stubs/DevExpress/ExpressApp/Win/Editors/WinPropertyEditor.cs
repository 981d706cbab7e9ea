// Stand-in for DevExpress XAF WinForms: a property editor on a WinForms control, bound through one property of the
// control (ControlBindingProperty, Text unless said otherwise); values go to and from text as the property's type
// reads and writes it (a type by its full name), numbers by conversion. The settings an editor makes
// (CreateRepositoryItem, then SetupRepositoryItem) go to its control when they fit the control's own.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Xpo.Metadata;

namespace DevExpress.ExpressApp.Win.Editors
{
    public abstract class WinPropertyEditor : PropertyEditor
    {
        protected WinPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
            ControlBindingProperty = "Text";
        }

        public string ControlBindingProperty { get; set; }

        public new Control Control
        {
            get { return (Control)base.Control; }
        }

        protected override void OnControlCreated()
        {
            Control.Enabled = AllowEdit.ResultValue;
            RepositoryItem item = CreateRepositoryItem();
            BaseEdit edit = Control as BaseEdit;
            if (item != null && edit != null && edit.Properties.GetType().IsInstanceOfType(item))
            {
                SetupRepositoryItem(item);
                edit.AssignProperties(item);
            }
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return null;
        }

        protected virtual void SetupRepositoryItem(RepositoryItem item)
        {
            item.ReadOnly = !AllowEdit.ResultValue;
        }

        protected override void ReadValueCore()
        {
            var binding = Control.GetType().GetProperty(ControlBindingProperty);
            binding.SetValue(Control, ChangeType(PropertyValue, binding.PropertyType));
        }

        protected override object GetControlValueCore()
        {
            return ChangeType(Control.GetType().GetProperty(ControlBindingProperty).GetValue(Control), MemberType);
        }

        private static object ChangeType(object value, Type type)
        {
            if (type == typeof(string))
            {
                return value is Type ? ((Type)value).FullName : value == null ? string.Empty : TypeDescriptor.GetConverter(value).ConvertToString(value);
            }
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            string text = value as string;
            if (text == null)
            {
                return Convert.ChangeType(value, type);
            }
            if (text.Length == 0)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(Type))
            {
                return XPMemberInfo.Parse(type, text);
            }
            return TypeDescriptor.GetConverter(type).ConvertFromString(text);
        }
    }
}
