/*
 * Shows a member as a DevExpress rating control that uses the system font.
 * RepositoryItemRatingEditor and RatingEditor form a custom editor pair, joined by the name
 * "RatingEditor". Registering that name maps it to both types, with the stock rating view info and
 * painter, so a RatingEditor's Properties are created as RepositoryItemRatingEditor. Either
 * class's static constructor triggers the registration, and UserRepositoryItem names the same
 * method for the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Desktop.Common {
    public class RatingPropertyEditorBrirera : DXPropertyEditor {
        public RatingPropertyEditorBrirera(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        protected override object CreateControlCore() {
            return new RatingEditor() {
                Font = TypeRepository.GetItem<ISoftware>().SystemFont,
                Enabled = AllowEdit.ResultValue,
            };
        }

        protected override RepositoryItem CreateRepositoryItem() {
            RepositoryItemRatingEditor rating = new RepositoryItemRatingEditor();
            rating.Appearance.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            rating.AppearanceDisabled.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            rating.AppearanceFocused.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            rating.AppearanceReadOnly.Font = TypeRepository.GetItem<ISoftware>().SystemFont;

            return rating;
        }
    }

    [UserRepositoryItem("RegisterRatingEditor")]
    public class RepositoryItemRatingEditor : RepositoryItemRatingControl {
        /// <summary>
        /// Both EditorTypeName overrides and the registration entry use this constant, so the three
        /// always agree.
        /// </summary>
        public const string CustomEditName = "RatingEditor";
        static RepositoryItemRatingEditor(){
            RegisterRatingEditor();
        }
        public RepositoryItemRatingEditor()
            : base(){
        }

        public override string EditorTypeName {
            get { return CustomEditName; }
        }

        public static void RegisterRatingEditor(){
            // No toolbox image is given for the editor.
            Image img = null;
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(RatingEditor), typeof(RepositoryItemRatingEditor),
                typeof(DevExpress.XtraEditors.ViewInfo.RatingControlViewInfo), new DevExpress.XtraEditors.Drawing.RatingControlPainter(), true, img));
        }

        /// <summary>
        /// BeginUpdate and EndUpdate group the copied settings into one update, and the finally
        /// block ends that update even when base.Assign throws.
        /// </summary>
        public override void Assign(RepositoryItem item){
            BeginUpdate();
            try{
                base.Assign(item);
            } finally{
                EndUpdate();
            }
        }        
    }

    [ToolboxItem(true)]
    public class RatingEditor : RatingControl {
        static RatingEditor(){
            RepositoryItemRatingEditor.RegisterRatingEditor();
        }
        public RatingEditor() : base() {
                    }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemRatingEditor Properties {
            get { return base.Properties as RepositoryItemRatingEditor; }
        }

        public override string EditorTypeName {
            get { return RepositoryItemRatingEditor.CustomEditName; }
        }
    }
}
