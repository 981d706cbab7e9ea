/*
 * An XAF string property editor that hosts a WebIPControl bound through its IP property.
 * ReadValueCore copies the property into the control. Each AddressChangedEvent from the control
 * calls WriteValueCore, which copies the control's IP back into the property right away. In lists
 * the value is edited as plain text through a string repository item using the system font.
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
    public class IPPropertyEditorBrirera : WinPropertyEditor
    {
        /// <summary>
        /// Set only in CreateControlCore; until then reads and writes do nothing.
        /// </summary>
        private WebIPControl cntrl;

        public IPPropertyEditorBrirera(Type objectType, IModelMemberViewItem info)
            : base(objectType, info)
        {
            // Names the control member that holds the value for binding.
            ControlBindingProperty = "IP";
        }

        protected override object CreateControlCore()
        {
            cntrl = new WebIPControl();
            cntrl.FontStyle = TypeRepository.GetItem<ISoftware>().SystemFont;
            cntrl.AddressChangedEvent += Cntrl_AddressChangedEvent;
            return cntrl;
        }

        private void Cntrl_AddressChangedEvent(object sender, EventArgs e)
        {
            // The property is written on every address change, not only when the editor loses
            // focus.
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
                    this.PropertyValue = cntrl.IP;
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
                    cntrl.IP = "";
                }
                else
                {
                    // The cast assumes the property holds a string.
                    cntrl.IP = (string)PropertyValue;
                }
            }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            // Lists do not host WebIPControl; they use a plain text item instead.
            var repositoryItem = new RepositoryItemStringEdit();

            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            repositoryItem.Appearance.Font = font;
            repositoryItem.AppearanceDisabled.Font = font;
            repositoryItem.AppearanceFocused.Font = font;
            repositoryItem.AppearanceReadOnly.Font = font;

            return repositoryItem;
        }
    }
}
