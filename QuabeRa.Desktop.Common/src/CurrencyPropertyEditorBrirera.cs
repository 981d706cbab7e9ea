using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Desktop.Common {
    /// <summary>
    /// Registered for decimal members but not as the default editor, so a member uses it only when
    /// the model assigns it.
    /// </summary>
    [PropertyEditor(typeof(decimal), false)]
    public class CurrencyPropertyEditorBrirera : DXPropertyEditor {
        public CurrencyPropertyEditorBrirera(Type objectType, IModelMemberViewItem info) : base(objectType, info) { }

        protected override object CreateControlCore() {
            return new CalcEdit() {
                Font = TypeRepository.GetItem<ISoftware>().SystemFont,
                Enabled = AllowEdit.ResultValue
            };
        }
        /// <summary>
        /// Each appearance state gets the configured font so the text keeps one size when it is
        /// focused, disabled, read-only or dropped down.
        /// </summary>
        protected override RepositoryItem CreateRepositoryItem() {
            RepositoryItemCalcEdit consts = new RepositoryItemCalcEdit();

            consts.Appearance.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            consts.AppearanceDisabled.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            consts.AppearanceDropDown.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            consts.AppearanceFocused.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            consts.AppearanceReadOnly.Font = TypeRepository.GetItem<ISoftware>().SystemFont;

            return consts;
        }
        protected override void SetupRepositoryItem(RepositoryItem item) {
            RepositoryItemCalcEdit consts = (RepositoryItemCalcEdit)item;
            // The "c" mask and display format both use the current culture's currency pattern, so
            // the value looks the same during and after editing.
            consts.Mask.MaskType = MaskType.Numeric;
            consts.DisplayFormat.FormatType = FormatType.Numeric;
            consts.Mask.EditMask = "c";
            consts.DisplayFormat.FormatString = "c";
            base.SetupRepositoryItem(item);
        }
    }
}
