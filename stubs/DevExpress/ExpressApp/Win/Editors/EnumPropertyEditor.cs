// Stand-in for DevExpress XAF WinForms: the editor of enum properties: a combo box of the enum's values.
using System;
using System.Linq;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class EnumPropertyEditor : DXPropertyEditor
    {
        public EnumPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
        }

        protected override object CreateControlCore()
        {
            ComboBoxEdit edit = new ComboBoxEdit();
            edit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            edit.Properties.Items.AddRange(Enum.GetValues(Nullable.GetUnderlyingType(MemberType) ?? MemberType).Cast<object>());
            return edit;
        }
    }
}
