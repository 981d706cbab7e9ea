/*
 * Edits decimal members through the framework's float editor, but with DecimalEdit controls and
 * RepositoryItemDecimalEdit items that use the application's system font. Masks and display
 * formats are left to the base class, because SetupRepositoryItem only passes the item on.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.XtraEditors.Repository;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Desktop.Common {
    /// <summary>
    /// Not the default editor for decimal members, so the model has to select it by name, as with
    /// the currency and percentage editors.
    /// </summary>
    [PropertyEditor(typeof(decimal), false)]
    public class DecimalPropertyEditorBrirera : FloatPropertyEditor {
        public DecimalPropertyEditorBrirera(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        protected override object CreateControlCore() {
            return new DecimalEdit() {
                Font = TypeRepository.GetItem<ISoftware>().SystemFont
            };
        }
        protected override RepositoryItem CreateRepositoryItem() {
            RepositoryItemDecimalEdit decimalItem = new RepositoryItemDecimalEdit();

            // The same system font goes on the normal, disabled, focused and read-only
            // appearances, so the text does not change font between states.
            decimalItem.Appearance.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            decimalItem.AppearanceDisabled.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            decimalItem.AppearanceFocused.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            decimalItem.AppearanceReadOnly.Font = TypeRepository.GetItem<ISoftware>().SystemFont;

            return decimalItem;
        }
        protected override void SetupRepositoryItem(RepositoryItem item) {
            RepositoryItemDecimalEdit decimalItem = (RepositoryItemDecimalEdit)item;
            base.SetupRepositoryItem(item);
        }
    }
}
