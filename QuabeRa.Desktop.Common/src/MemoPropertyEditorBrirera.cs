/*
 * Edits long text in a memo drop-down. In list cells the item opens on a single click and has both
 * scroll bars, no icon, the model's maximum length and the system font in every appearance state.
 * The detail-view control is a LargeStringEdit, which the typed Control property exposes.
 */
using System.Windows.Forms;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Desktop.Common {
    [PropertyEditor(typeof(string), false)]
    public class MemoPropertyEditorBrirera : DXPropertyEditor {
        private RepositoryItem repositoryItem;
        public MemoPropertyEditorBrirera(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        protected override object CreateControlCore() {
            return new LargeStringEdit() {
                Font = TypeRepository.GetItem<ISoftware>().SystemFont,
                Enabled = AllowEdit.ResultValue
            };
        }

        protected override RepositoryItem CreateRepositoryItem() {
            RepositoryItemMemoExEdit memoItem = new RepositoryItemMemoExEdit();

            // Takes the limit from the model, so the memo enforces the same maximum length as the
            // member.
            memoItem.MaxLength = Model.MaxLength;
            memoItem.ShowDropDown = ShowDropDown.SingleClick;
            // With AutoHeight off, the editor's height comes from the layout rather than from the
            // font.
            memoItem.AutoHeight = false;
            memoItem.ShowIcon = false;
            memoItem.ScrollBars = ScrollBars.Both;
            repositoryItem = memoItem;
            memoItem.Appearance.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            memoItem.AppearanceDisabled.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            memoItem.AppearanceFocused.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            memoItem.AppearanceReadOnly.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            return memoItem;
        }

        /// <summary>
        /// Hides the base Control with a TextEdit-typed view of the same object.
        /// </summary>
        public new TextEdit Control {
            get { return (TextEdit)base.Control; }
        }
        /// <summary>
        /// Always true, so the framework may format this member's value for display.
        /// </summary>
        public override bool CanFormatPropertyValue {
            get {
                return true;
            }
        }
    }
}
