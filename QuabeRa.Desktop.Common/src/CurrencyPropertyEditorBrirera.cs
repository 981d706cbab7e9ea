/*
 * Shows and edits decimal values as currency in a DevExpress calculator drop-down.
 * CreateControlCore builds the detail-view control, CreateRepositoryItem builds the item, and
 * SetupRepositoryItem adds the currency mask and display format to the item it receives. The
 * control and every appearance state of the item use the application's system font.
 */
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
    /// Registered for decimal members but not as the default editor, so the model must pick it by
    /// name.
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
        /// The drop-down calculator and the idle, disabled, focused and read-only states all get
        /// the system font, so the text keeps one font in every state.
        /// </summary>
        protected override RepositoryItem CreateRepositoryItem() {
            RepositoryItemCalcEdit calcItem = new RepositoryItemCalcEdit();

            calcItem.Appearance.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            calcItem.AppearanceDisabled.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            calcItem.AppearanceDropDown.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            calcItem.AppearanceFocused.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            calcItem.AppearanceReadOnly.Font = TypeRepository.GetItem<ISoftware>().SystemFont;

            return calcItem;
        }
        /// <summary>
        /// The "c" standard format is used for both the mask and the display text, so the output
        /// follows the culture; under en-US, 1234.5 appears as $1,234.50.
        /// </summary>
        protected override void SetupRepositoryItem(RepositoryItem item) {
            RepositoryItemCalcEdit calcItem = (RepositoryItemCalcEdit)item;
            calcItem.Mask.MaskType = MaskType.Numeric;
            calcItem.DisplayFormat.FormatType = FormatType.Numeric;
            calcItem.Mask.EditMask = "c";
            calcItem.DisplayFormat.FormatString = "c";
            base.SetupRepositoryItem(item);
        }
    }
}
