// Stand-in for DevExpress XAF WinForms: the property editor of text and of the values written as text: a text box.
using System;
using System.Windows.Forms;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class StringPropertyEditor : WinPropertyEditor
    {
        public StringPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
        }

        protected override object CreateControlCore()
        {
            return new TextBox();
        }
    }
}
