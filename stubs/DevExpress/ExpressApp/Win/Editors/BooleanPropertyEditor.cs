// Stand-in for DevExpress XAF WinForms: the property editor of yes/no values: a check box.
using System;
using System.Windows.Forms;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class BooleanPropertyEditor : WinPropertyEditor
    {
        public BooleanPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
            ControlBindingProperty = "Checked";
        }

        protected override object CreateControlCore()
        {
            return new CheckBox();
        }
    }
}
