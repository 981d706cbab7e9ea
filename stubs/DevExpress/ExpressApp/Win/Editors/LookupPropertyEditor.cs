// Stand-in for DevExpress XAF WinForms: the editor of a reference property: a lookup of the objects of its type
// in the current object's session.
using System;
using System.Linq;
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
            return edit;
        }
    }
}
