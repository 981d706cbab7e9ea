/*
 * An XAF string property editor that hosts a WebUrlControl bound through its Url property.
 * ReadValueCore copies the property into the control. Each AddressChangedEvent calls
 * WriteValueCore, which writes the control's Url straight back. The control is enabled only if
 * editing is allowed when it is created. In lists the value is edited through a
 * RepositoryURLDataEdit with the system font.
 */
namespace QuabeRa.Desktop.Common
{
    using System;
    using DevExpress.ExpressApp.Win;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;
    using System.Windows.Forms;
    using QuabeRa.Utils;
    using DevExpress.ExpressApp.Editors;
    using DevExpress.ExpressApp.Model;
    using DevExpress.ExpressApp.Win.Editors;
    using DevExpress.XtraEditors.Repository;
    using QuabeRa.Browser;
    using QuabeRa.Core.Interfaces;

    [PropertyEditor(typeof(string), false)]
    public class WebsiteUrlPropertyEditorBrirera : WinPropertyEditor
    {
        /// <summary>
        /// Set only in CreateControlCore; until then reads and writes do nothing.
        /// </summary>
        private WebUrlControl cntrl;

        public WebsiteUrlPropertyEditorBrirera(Type objectType, IModelMemberViewItem info)
            : base(objectType, info)
        {
            // Names the control member that holds the value for binding.
            ControlBindingProperty = "Url";
        }

        protected override object CreateControlCore()
        {
            cntrl = new WebUrlControl();
            cntrl.FontStyle = TypeRepository.GetItem<ISoftware>().SystemFont;
            // Enabled is read once from AllowEdit when the control is built.
            cntrl.Enabled = AllowEdit.ResultValue;
            cntrl.AddressChangedEvent += Cntrl_AddressChangedEvent;
            return cntrl;
        }

        private void Cntrl_AddressChangedEvent(object sender, EventArgs e)
        {
            // Each address change is written to the property at once.
            WriteValueCore();
        }

        protected override void WriteValueCore()
        {
            // Skipped when no control exists yet or no object is shown.
            if (cntrl != null && this.CurrentObject != null)
            {
                try
                {
                    // Any exception from the setter is caught and dropped, so the control keeps
                    // showing the typed address.
                    this.PropertyValue = cntrl.Url;
                }
                catch (Exception)
                {

                }
            }
        }

        protected override void ReadValueCore()
        {
            if (cntrl != null && this.CurrentObject != null)
            {
                // Null clears the control. Any other string, an empty one too, is copied as is.
                if (PropertyValue == null)
                {
                    cntrl.Url = "";
                }
                else
                {
                    // The cast assumes the property holds a string.
                    cntrl.Url = (string)PropertyValue;
                }
            }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            // Lists use a RepositoryURLDataEdit instead of hosting WebUrlControl.
            var repositoryURLDataEdit = new RepositoryURLDataEdit();

            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            repositoryURLDataEdit.Appearance.Font = font;
            repositoryURLDataEdit.AppearanceDisabled.Font = font;
            repositoryURLDataEdit.AppearanceFocused.Font = font;
            repositoryURLDataEdit.AppearanceReadOnly.Font = font;

            return repositoryURLDataEdit;
        }
    }
}
