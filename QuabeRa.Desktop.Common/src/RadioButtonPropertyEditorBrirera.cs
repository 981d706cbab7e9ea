/*
 * Shows a member as a radio group whose options come from the application's form definitions, not
 * from the member's type. CreateRepositoryItem sets the system font and enables the item according
 * to AllowEdit. SetupRepositoryItem runs the base setup first, then adds one option for each item
 * caption defined on the matching form property. The detail-view control is a plain RadioGroup.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.ExpressApp.Win.Editors;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Desktop.Common {
    public class RadioButtonPropertyEditorBrirera : DXPropertyEditor {
        public RadioButtonPropertyEditorBrirera(Type objectType, IModelMemberViewItem info) : base(objectType, info) { }

        protected override object CreateControlCore() {
            return new RadioGroup() {
                Font = TypeRepository.GetItem<ISoftware>().SystemFont
            };
        }
        protected override RepositoryItem CreateRepositoryItem() {
            RepositoryItemRadioGroup repositoryItem = new RepositoryItemRadioGroup();
            repositoryItem.Appearance.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            repositoryItem.AppearanceDisabled.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            repositoryItem.AppearanceFocused.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            repositoryItem.AppearanceReadOnly.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            repositoryItem.Enabled = AllowEdit.ResultValue;

            return repositoryItem;
        }
        /// <summary>
        /// Collects the options of the property of this class's form whose name, with spaces removed,
        /// equals this member, so "Payment Term" matches PaymentTerm. Other forms with a property of
        /// that name add nothing.
        /// </summary>
        protected override void SetupRepositoryItem(RepositoryItem item) {
            RepositoryItemRadioGroup repositoryItem = (RepositoryItemRadioGroup)item;
            base.SetupRepositoryItem(item);
            // The scan does not stop at the first matching form, so two forms whose names both
            // reduce to the class name each add their options.
            foreach (QuabeRa.Core.BusinessObjects.FormObject form in TypeRepository.GetItem<ISoftware>().Software.Forms) {
                if (form.Name.Replace(" ", "") != ObjectType.Name) {
                    continue;
                }
                foreach (QuabeRa.Core.BusinessObjects.FormPropertyObject prop in form.Properties) {
                    if (PropertyName == prop.PropertyName.Replace(" ", "")) {
                        foreach (QuabeRa.Core.BusinessObjects.FormPropertyItemObject propertyItem in prop.PropertyItems) {
                            RadioGroupItem option = new RadioGroupItem();
                            // Value and description are both the caption, so the member stores the
                            // caption text itself; choosing "Net 30" writes "Net 30".
                            option.Value = propertyItem.Caption;
                            option.Description = propertyItem.Caption;
                            repositoryItem.Items.Add(option);
                        }
                        // Stops at the first matching property within a form, so a repeated
                        // property name does not add a second set of options.
                        break;
                    }
                }
            }
        }
    }
}
