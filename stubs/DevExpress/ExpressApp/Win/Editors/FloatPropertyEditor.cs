// Stand-in for DevExpress XAF WinForms: the editor of float properties: a float editor.
using System;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class FloatPropertyEditor : DXPropertyEditor
    {
        public FloatPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
        }

        protected override object CreateControlCore()
        {
            return new FloatEdit();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemFloatEdit();
        }

        protected void CreateRestrictions(RepositoryItem item)
        {
            item.AllowNullInput = AllowNull ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
        }
    }
}
