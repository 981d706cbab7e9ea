// Stand-in for DevExpress XAF: a view of objects of one type in an object space, with an item for each stored
// property (captions are the names split into words), its control and its selection; it tells when its controls
// are created and when its model is saved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Model;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

namespace DevExpress.ExpressApp
{
    public abstract class View : IDisposable
    {
        protected View(IObjectSpace objectSpace, Type objectType)
        {
            ObjectSpace = objectSpace;
            ObjectTypeInfo = XafTypesInfo.Instance.FindTypeInfo(objectType);
            Items = XPClassInfo.Get(objectType).PersistentProperties.Where(member => !member.IsKey && objectType.GetProperty(member.Name) != null)
                .Select(member => (IModelMemberViewItem)new MemberViewItem(objectType.GetProperty(member.Name))).ToList();
        }

        public event EventHandler SelectionChanged;

        public event EventHandler ControlsCreated;

        public event EventHandler ModelSaved;

        public IObjectSpace ObjectSpace { get; private set; }

        public ITypeInfo ObjectTypeInfo { get; private set; }

        public string Caption
        {
            get
            {
                // Unlike XAF, where a view's caption comes from its application model, this stub
                // takes the type's DisplayName attribute, else the bare type name with no words
                // split.
                DisplayNameAttribute displayName = ObjectTypeInfo.FindAttribute<DisplayNameAttribute>();
                return displayName != null ? displayName.DisplayName : ObjectTypeInfo.Type.Name;
            }
        }

        public object Control { get; private set; }

        public abstract IList SelectedObjects { get; }

        public abstract object CurrentObject { get; }

        protected internal IList<IModelMemberViewItem> Items { get; private set; }

        public void CreateControls()
        {
            Control = CreateControlsCore();
            ControlsCreated?.Invoke(this, EventArgs.Empty);
        }

        public void SaveModel()
        {
            ModelSaved?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Refresh()
        {
        }

        protected abstract object CreateControlsCore();

        protected internal void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            ((Control)Control)?.Dispose();
            ObjectSpace.Dispose();
        }

        private class MemberViewItem : IModelMemberViewItem
        {
            public MemberViewItem(PropertyInfo property)
            {
                PropertyName = property.Name;
                Caption = Regex.Replace(property.Name, "(?<=[a-z])(?=[A-Z])", " ");
                Dictionary<string, string> defaults = property.GetCustomAttributes<ModelDefaultAttribute>().ToDictionary(a => a.PropertyName, a => a.PropertyValue);
                string value;
                if (defaults.TryGetValue("PropertyEditorType", out value))
                {
                    PropertyEditorType = (Type)XPMemberInfo.Parse(typeof(Type), value);
                }
                defaults.TryGetValue("EditMask", out value);
                EditMask = value;
                defaults.TryGetValue("DisplayFormat", out value);
                DisplayFormat = value;
                SizeAttribute size = property.GetCustomAttribute<SizeAttribute>();
                MaxLength = size != null && size.Size > 0 ? size.Size : 0;
            }

            public string PropertyName { get; private set; }

            public string Caption { get; private set; }

            public Type PropertyEditorType { get; private set; }

            public int MaxLength { get; private set; }

            public string EditMask { get; private set; }

            public string DisplayFormat { get; private set; }
        }
    }
}
