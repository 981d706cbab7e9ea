// Stand-in for DevExpress XAF: a property editor: it creates its control, reads the property's value of the
// current object into it and writes the control's value back to the property.
using System;
using System.Reflection;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Editors
{
    public abstract class PropertyEditor : IDisposable
    {
        protected PropertyEditor(Type objectType, IModelMemberViewItem model)
        {
            ObjectType = objectType;
            Model = model;
            AllowEdit = new BoolList();
        }

        public Type ObjectType { get; private set; }

        public IModelMemberViewItem Model { get; private set; }

        public string PropertyName
        {
            get { return Model.PropertyName; }
        }

        public string Caption
        {
            get { return Model.Caption; }
        }

        public Type MemberType
        {
            get { return Property.PropertyType; }
        }

        public BoolList AllowEdit { get; private set; }

        public object CurrentObject { get; set; }

        public object Control { get; private set; }

        public object PropertyValue
        {
            get { return Property.GetValue(CurrentObject); }
            set { Property.SetValue(CurrentObject, value); }
        }

        public object ControlValue
        {
            get { return GetControlValueCore(); }
        }

        private PropertyInfo Property
        {
            // The property is looked up by name on ObjectType alone, so a dotted path such as
            // "Owner.Name" finds no property and every read or write through it fails; XAF reaches
            // such paths through the member info of the object's type.
            get { return ObjectType.GetProperty(PropertyName); }
        }

        public void CreateControl()
        {
            if (Control == null)
            {
                Control = CreateControlCore();
                OnControlCreated();
            }
        }

        public void ReadValue()
        {
            ReadValueCore();
        }

        public void WriteValue()
        {
            if (AllowEdit.ResultValue)
            {
                WriteValueCore();
            }
        }

        protected abstract object CreateControlCore();

        protected abstract void ReadValueCore();

        protected abstract object GetControlValueCore();

        protected virtual void WriteValueCore()
        {
            PropertyValue = ControlValue;
        }

        protected virtual void OnControlCreated()
        {
        }

        public void Dispose()
        {
            (Control as IDisposable)?.Dispose();
        }
    }
}
