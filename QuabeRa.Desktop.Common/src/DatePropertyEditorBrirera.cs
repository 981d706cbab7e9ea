/*
 * Serves as the base editor for DateTime properties, used directly and as the parent of the
 * calendar editors. It builds a DateTimeEdit control with the system font. It sets up the
 * repository item from the model's mask, format and null rule. Through a KeyDown handler that
 * reads the typed Control property, it turns Enter into a shortcut that opens the drop-down.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Model;
using QuabeRa.Utils;
using QuabeRa.Core.Interfaces;
using DevExpress.Utils;

namespace QuabeRa.Desktop.Common
{
    public class DatePropertyEditorBrirera : DXPropertyEditor
    {
        //构造函数
        public DatePropertyEditorBrirera(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
        }

        /// <summary>
        /// Gives a typed view of the base control; the cast holds because CreateControlCore creates
        /// a DateTimeEdit, which derives from DateEdit.
        /// </summary>
        public DevExpress.XtraEditors.DateEdit Control { get { return ((DevExpress.XtraEditors.DateEdit)base.Control); } }

        /// <summary>
        /// Returning true tells the framework that this editor can format the property value for
        /// display.
        /// </summary>
        public override bool CanFormatPropertyValue { get { return true; } }

        //Custom creation of the Editor Control Logic
        protected override object CreateControlCore()
        {
            DateTimeEdit ctrl = new DateTimeEdit();
            // The handler reads Control, which is in place by the time the created control
            // receives keys.
            ctrl.KeyDown += new System.Windows.Forms.KeyEventHandler(editor_KeyDown);
            ctrl.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            ctrl.Enabled = AllowEdit.ResultValue;
            return ctrl;
        }

        //Create and pass designer - specific RepositoryItem to the DevExpress.XtraEditors.Repository namespace.
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDateTimeEdit();
        }

        //Setup and configure additional RepositoryItem properties providing a higher degree of customization.
        //override virtual XXXPropertyEditor members to modify the properties of DevExpress.ExpressApp.Win.Editors.BaseGridControl and / or DevExpress.ExpressApp.Win.Editors.ILookupPropertyEditor editors
        protected override void SetupRepositoryItem(RepositoryItem item)
        {
            base.SetupRepositoryItem(item);
            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            RepositoryItemDateTimeEdit riDateTimeEdit = (RepositoryItemDateTimeEdit)item;
            riDateTimeEdit.Init(EditMask, DisplayFormat);
            // When nulls are not allowed, DateTime.MinValue is the value treated as empty, so a
            // cleared editor holds MinValue instead of null.
            riDateTimeEdit.NullDate = AllowNull ? null : (object)DateTime.MinValue;
            // Default rather than False leaves null input to the control's own default when
            // AllowNull is off.
            riDateTimeEdit.AllowNullInput = AllowNull ? DefaultBoolean.True : DefaultBoolean.Default;
            riDateTimeEdit.Appearance.Font = font;
            riDateTimeEdit.AppearanceDisabled.Font = font;
            riDateTimeEdit.AppearanceFocused.Font = font;
            riDateTimeEdit.AppearanceReadOnly.Font = font;
            riDateTimeEdit.AppearanceDropDown.Font = font;
            riDateTimeEdit.AppearanceDropDownDisabledDate.Font = font;
            riDateTimeEdit.AppearanceDropDownHeader.Font = font;
            riDateTimeEdit.AppearanceDropDownHeaderHighlight.Font = font;
            riDateTimeEdit.AppearanceDropDown.Font = font;
            riDateTimeEdit.AppearanceDropDownHighlight.Font = font;
            riDateTimeEdit.AppearanceWeekNumber.Font = font;
        }

        // 下拉框
        void editor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // With the popup already open, Enter is left unhandled so the popup itself can use it,
            // for example to accept the chosen date.
            if (Control.IsPopupOpen)
            {
                return;
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Marking Enter as handled keeps other handlers from acting on it before the popup
                // opens.
                e.Handled = true;
                Control.ShowPopup();
            }
        }
    }
}
