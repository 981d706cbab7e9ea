/*
 * An XAF editor with no PropertyEditor attribute, so it applies only where the model names it. It
 * shows a DevExpress ToggleSwitch bound through IsOn, with the system font. List cells get a
 * toggle item that shows its text.
 */
namespace QuabeRa.Desktop.Common
{
    using System;
    using DevExpress.ExpressApp.Editors;
    using DevExpress.ExpressApp.Model;
    using DevExpress.ExpressApp.Win.Editors;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using QuabeRa.Core.Interfaces;
    using QuabeRa.Utils;

    public class TogglePropertyEditorBrirera : DXPropertyEditor
    {
        public TogglePropertyEditorBrirera(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
            // The property value binds to the switch's IsOn member.
            ControlBindingProperty = "IsOn";
            // Lets the base class update the control's Enabled state after creation, on top of the
            // initial AllowEdit value set below.
            CanUpdateControlEnabled = true;
        }

        protected override object CreateControlCore()
        {
            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            ToggleSwitch toggleSwitch = new ToggleSwitch();
            toggleSwitch.Font = font;
            // Initial state; later changes come through CanUpdateControlEnabled.
            toggleSwitch.Enabled = AllowEdit.ResultValue;
            return toggleSwitch;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            RepositoryItemToggleSwitch repositoryToggleSwitch = new RepositoryItemToggleSwitch();

            repositoryToggleSwitch.Appearance.Font = font;
            repositoryToggleSwitch.AppearanceDisabled.Font = font;
            repositoryToggleSwitch.AppearanceFocused.Font = font;
            repositoryToggleSwitch.AppearanceReadOnly.Font = font;

            // The switch's on/off text is shown next to it in list cells.
            repositoryToggleSwitch.ShowText = true;

            return repositoryToggleSwitch;
           
        }        
    }
}
