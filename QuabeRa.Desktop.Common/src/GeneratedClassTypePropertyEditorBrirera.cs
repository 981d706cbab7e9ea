/*
 * The default XAF editor for properties of type Type. It offers a drop-down of the types held by
 * AvailableTypeRepository. Each entry shows the type's short Name and stores the Type itself as
 * the value. The control hides its text box, so a value can only be picked from the list. The list
 * opens on a single click, and the control is enabled only if editing is allowed when it is
 * created.
 */
namespace QuabeRa.Desktop.Common
{
    using DevExpress.ExpressApp.Editors;
    using DevExpress.ExpressApp.Model;
    using DevExpress.ExpressApp.Win.Editors;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using System;
    using System.Windows.Forms;
    using QuabeRa.Core.Interfaces;
    using QuabeRa.Core.Singletons;
    using QuabeRa.Utils;

    [PropertyEditor(typeof(Type), true)]
    public class GeneratedClassTypePropertyEditorBrirera : DXPropertyEditor
    {
        public GeneratedClassTypePropertyEditorBrirera(
            Type objectType,
            IModelMemberViewItem info)
            : base(objectType, info)
        {
        }

        /// <summary>
        /// Null is never suitable; any other type qualifies only if the repository lists it. The
        /// method is virtual so derived editors can narrow the choice.
        /// </summary>
        protected virtual bool IsSuitableType(Type type)
        {
            if (type == null)
            {
                return false;
            }

            return AvailableTypeRepository.Instance.Types.Contains(type);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemImageComboBox();
        }

        protected override void SetupRepositoryItem(RepositoryItem item)
        {
            base.SetupRepositoryItem(item);

            var repositoryControl = (RepositoryItemImageComboBox)item;

            // Items follow the repository's order. Two types with the same short Name show
            // identical captions and differ only in their stored value.
            foreach (var type in AvailableTypeRepository.Instance.Types)
            {
                repositoryControl.Items.Add(new ImageComboBoxItem(type.Name, type));
            }

            // The font is applied after the base setup, so these settings are the last ones on the
            // item, drop-down appearance included.
            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            repositoryControl.Appearance.Font = font;
            repositoryControl.AppearanceDisabled.Font = font;
            repositoryControl.AppearanceDropDown.Font = font;
            repositoryControl.AppearanceFocused.Font = font;
            repositoryControl.AppearanceReadOnly.Font = font;
        }

        protected override object CreateControlCore()
        {
            var control = new ImageComboBoxEdit();
            control.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            control.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            control.Properties.ShowDropDown = ShowDropDown.SingleClick;
            // Enabled is read once from AllowEdit here and not updated later by this class.
            control.Enabled = this.AllowEdit.ResultValue;
            return control;
        }

        /// <summary>
        /// Hides the base Control with a typed version; the cast holds because CreateControlCore
        /// always returns an ImageComboBoxEdit.
        /// </summary>
        public new ImageComboBoxEdit Control
        {
            get
            {
                return  (ImageComboBoxEdit)base.Control;
            }
        }
    }
}
