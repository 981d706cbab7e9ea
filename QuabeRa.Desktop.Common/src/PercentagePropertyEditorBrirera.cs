/*
 * Shows decimal members as percentages in a calculator drop-down that uses the system font. Unlike
 * the currency editor, only DisplayFormat carries a format string, and typing goes through a plain
 * numeric mask.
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
    /// Not the default editor for decimal members; the model has to select it by name.
    /// </summary>
    [PropertyEditor(typeof(decimal), false)]
    public class PercentagePropertyEditorBrirera : DXPropertyEditor {
        public PercentagePropertyEditorBrirera(Type objectType, IModelMemberViewItem info) : base(objectType, info) { }

        protected override object CreateControlCore() {
            return new CalcEdit() {
                Font = TypeRepository.GetItem<ISoftware>().SystemFont,
                Enabled = AllowEdit.ResultValue
            };
        }
        protected override RepositoryItem CreateRepositoryItem() {
            RepositoryItemCalcEdit calcItem = new RepositoryItemCalcEdit();

            calcItem.Appearance.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            calcItem.AppearanceDisabled.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            calcItem.AppearanceDropDown.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            calcItem.AppearanceFocused.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            calcItem.AppearanceReadOnly.Font = TypeRepository.GetItem<ISoftware>().SystemFont;

            return calcItem;
        }
        protected override void SetupRepositoryItem(RepositoryItem item) {
            RepositoryItemCalcEdit calcItem = (RepositoryItemCalcEdit)item;
            calcItem.Mask.MaskType = MaskType.Numeric;
            calcItem.DisplayFormat.FormatType = FormatType.Numeric;
            // The "p" format multiplies by 100, so a stored 0.25 appears as 25 with the culture's
            // percent sign.
            calcItem.DisplayFormat.FormatString = "p";
            // With this cleared, DisplayFormat rather than the mask settings formats the text when
            // the editor is not focused.
            calcItem.Mask.UseMaskAsDisplayFormat = false;
            base.SetupRepositoryItem(item);
        }
    }
}
