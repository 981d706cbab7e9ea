// Stand-in for DevExpress XAF WinForms: a property editor on a DevExpress editor, bound through its EditValue; the
// model's edit mask and display format and whether the property takes no value are at hand for its settings.
using System;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Win.Editors
{
    public abstract class DXPropertyEditor : WinPropertyEditor
    {
        protected DXPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
            ControlBindingProperty = "EditValue";
        }

        public bool CanUpdateControlEnabled { get; set; }

        public virtual bool CanFormatPropertyValue
        {
            get { return false; }
        }

        protected string EditMask
        {
            get { return Model.EditMask; }
        }

        protected string DisplayFormat
        {
            get { return Model.DisplayFormat; }
        }

        protected bool AllowNull
        {
            get { return !MemberType.IsValueType || Nullable.GetUnderlyingType(MemberType) != null; }
        }
    }
}
