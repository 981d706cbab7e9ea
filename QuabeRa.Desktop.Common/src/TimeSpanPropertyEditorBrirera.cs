/*
 * The default XAF editor for TimeSpan properties. It uses the DevExpress TimeSpanEdit as its
 * control and RepositoryItemTimeSpanEdit in lists. Both use the system font from the ISoftware
 * item in TypeRepository.
 */
namespace QuabeRa.Desktop.Common
{
    using DevExpress.ExpressApp.Editors;
    using DevExpress.ExpressApp.Model;
    using DevExpress.ExpressApp.Win.Editors;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using System;
    using System.Windows.Forms;
    using QuabeRa.Core.Interfaces;
    using QuabeRa.Utils;

    [PropertyEditor(typeof(TimeSpan), true)]
    public class TimeSpanPropertyEditorBrirera : DXPropertyEditor
    {
        public TimeSpanPropertyEditorBrirera(
            Type objectType,
            IModelMemberViewItem model)
            : base(objectType, model)
        {
        }

        protected override object CreateControlCore()
        {
            var control = new TimeSpanEdit();
            control.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            // Enabled is taken from AllowEdit once, when the control is created.
            control.Enabled = AllowEdit.ResultValue;
            return control;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTimeSpanEdit();
        }

        protected override void SetupRepositoryItem(RepositoryItem item)
        {
            // The base setup runs first, so the fonts set below are applied after it.
            base.SetupRepositoryItem(item);

            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            
            // The cast holds because CreateRepositoryItem always returns a
            // RepositoryItemTimeSpanEdit.
            var repositoryTimeSpanEdit = (RepositoryItemTimeSpanEdit)item;

            repositoryTimeSpanEdit.Appearance.Font = font;
            repositoryTimeSpanEdit.AppearanceDisabled.Font = font;
            repositoryTimeSpanEdit.AppearanceFocused.Font = font;
            repositoryTimeSpanEdit.AppearanceReadOnly.Font = font;
        }

        /// <summary>
        /// Returning true tells XAF this editor can apply a display format to the value.
        /// </summary>
        public override bool CanFormatPropertyValue
        {
            get { return true; }
        }
    }
}
