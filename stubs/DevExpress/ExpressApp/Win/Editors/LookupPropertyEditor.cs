// Stand-in for DevExpress XAF WinForms: the editor of a reference property: a lookup of the objects of its type
// in the current object's session, each shown by its default property (else its first text property).
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.ExpressApp.Model;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class LookupPropertyEditor : DXPropertyEditor
    {
        public LookupPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
        }

        protected override object CreateControlCore()
        {
            LookupEdit edit = new LookupEdit();
            edit.Properties.Items.Add(string.Empty);
            edit.Properties.Items.AddRange(new XPCollection(((PersistentBase)CurrentObject).Session, MemberType).Cast<object>());
            ((ComboBox)edit.Controls[0]).DisplayMember = MemberType.GetCustomAttribute<DefaultPropertyAttribute>()?.Name ?? MemberType.GetProperties().FirstOrDefault(p => p.PropertyType == typeof(string))?.Name;
            return edit;
        }
    }
}
