// Stand-in for DevExpress XAF: a detail view: one object, a property editor for each item (the editor the model
// names, else the default editor registered for the property's type, else a check box for yes/no properties and a
// text box for the others), shown as captions and the editors' controls in a table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Editors;

namespace DevExpress.ExpressApp
{
    public class DetailView : View
    {
        private readonly object currentObject;
        private readonly List<PropertyEditor> editors;

        public DetailView(IObjectSpace objectSpace, object obj)
            : base(objectSpace, obj.GetType())
        {
            currentObject = obj;
            editors = Items.Select(item => (PropertyEditor)Activator.CreateInstance(FindEditorType(item), ObjectTypeInfo.Type, item)).ToList();
        }

        internal static List<Type> EditorTypes = new List<Type>();

        private Type FindEditorType(IModelMemberViewItem item)
        {
            Type type = ObjectTypeInfo.Type.GetProperty(item.PropertyName).PropertyType;
            Func<Func<Type, bool>, Type> find = fits => EditorTypes.FirstOrDefault(editor => editor.GetCustomAttributes<PropertyEditorAttribute>().Any(a => a.IsDefaultEditor && fits(a.PropertyType)));
            return item.PropertyEditorType ?? find(t => t == type) ?? find(t => t.IsAssignableFrom(type))
                ?? (type == typeof(bool) ? typeof(BooleanPropertyEditor) : typeof(StringPropertyEditor));
        }

        public override IList SelectedObjects
        {
            get { return new[] { currentObject }; }
        }

        public override object CurrentObject
        {
            get { return currentObject; }
        }

        public IList<T> GetItems<T>()
        {
            return editors.OfType<T>().ToList();
        }

        protected override object CreateControlsCore()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (PropertyEditor editor in editors)
            {
                editor.CurrentObject = currentObject;
                editor.CreateControl();
                editor.ReadValue();
                Control control = (Control)editor.Control;
                control.Dock = DockStyle.Fill;
                table.Controls.Add(new Label { Text = editor.Caption, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(control);
            }
            return table;
        }
    }
}
