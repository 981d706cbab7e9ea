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

        /// <summary>
        /// MaxLength comes from the model. A value of 0 leaves the length unlimited.
        /// </summary>
        protected override RepositoryItem CreateRepositoryItem() {
            RepositoryItemMemoExEdit consts = new RepositoryItemMemoExEdit();

            consts.MaxLength = Model.MaxLength;
            // A single click opens the popup. AutoHeight off lets the layout set the height, and
            // both scroll bars allow long lines.
            consts.ShowDropDown = ShowDropDown.SingleClick;
            consts.AutoHeight = false;
            consts.ShowIcon = false;
            consts.ScrollBars = ScrollBars.Both;
            repositoryItem = consts;
            consts.Appearance.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            consts.AppearanceDisabled.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            consts.AppearanceFocused.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            consts.AppearanceReadOnly.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            return consts;
        }

        public new TextEdit Control {
            get { return (TextEdit)base.Control; }
        }
        /// <summary>
        /// Returning true lets the model's display format apply to the shown value.
        /// </summary>
        public override bool CanFormatPropertyValue {
            get {
                return true;
            }
        }
    }
}
