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
    /// Registered for decimal but not as the default, so the model must select it.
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
        /// <summary>
        /// The configured font goes on every appearance state, including the calculator drop-down.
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
            // The "p" format multiplies by 100: a stored 0.25 shows as 25% with the culture's
            // percent pattern.
            consts.Mask.MaskType = MaskType.Numeric;
            consts.DisplayFormat.FormatType = FormatType.Numeric;
            consts.DisplayFormat.FormatString = "p";
            // With this cleared, DisplayFormat rather than the mask settings formats the text when
            // the editor is not focused.
            consts.Mask.UseMaskAsDisplayFormat = false;
            base.SetupRepositoryItem(item);
        }
    }
}
