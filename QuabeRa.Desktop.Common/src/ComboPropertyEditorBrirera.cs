/*
 * Builds a combo-box editor whose choices come from the software description held by
 * TypeRepository rather than from the property's type. The form control and the grid repository
 * item both get the system font. Drop-down items are added only in SetupRepositoryItem. It finds
 * the form named like the edited object's type and, on it, the property named like this editor's
 * property. It then adds the captions of that property's items.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraEditors;
using QuabeRa.Utils;
using QuabeRa.Core.Interfaces;

namespace QuabeRa.Desktop.Common
{
    public class ComboPropertyEditorBrirera : DXPropertyEditor
    {
        //构造函数
        public ComboPropertyEditorBrirera(Type objectType, IModelMemberViewItem info)
            : base(objectType, info)
        {
        }

        //Custom creation of the Editor Control Logic
        protected override object CreateControlCore()
        {
            // The same ISoftware font is applied to the control and to each appearance state, so
            // the text does not change font when the editor is focused, disabled, read-only or
            // dropped down.
            System.Drawing.Font font = TypeRepository.GetItem<ISoftware>().SystemFont;
            ComboBoxEdit comboBoxEdit = new ComboBoxEdit();

            comboBoxEdit.Font = font;
            comboBoxEdit.Properties.Appearance.Font = font;
            comboBoxEdit.Properties.AppearanceDisabled.Font = font;
            comboBoxEdit.Properties.AppearanceDropDown.Font = font;
            comboBoxEdit.Properties.AppearanceFocused.Font = font;
            comboBoxEdit.Properties.AppearanceReadOnly.Font = font;
            // Enabled is taken from the AllowEdit result at the moment the control is built.
            comboBoxEdit.Enabled = AllowEdit.ResultValue;

            return comboBoxEdit;
        }

        /// <summary>
        /// 创建并将默认 RepositoryItem 传递给 DevExpress .XtraEditors.Repository命名空间。
        /// 当派生类的成员验证器为IsLookupEditor并且只允许HelperSource定义的值时，重写此方法以
        /// 返回使用RepositoryItemLookUpEdit编辑器类型。
        /// </summary>
        /// <returns></returns>
        protected override RepositoryItem CreateRepositoryItem()
        {
            // Fonts are set here when the item is created; SetupRepositoryItem later fills its
            // Items.
            RepositoryItemComboBox riCombox = new RepositoryItemComboBox();
            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            riCombox.Appearance.Font = font;
            riCombox.AppearanceDisabled.Font = font;
            riCombox.AppearanceDropDown.Font = font;
            riCombox.AppearanceFocused.Font = font;
            riCombox.AppearanceReadOnly.Font = font;
            return riCombox;
        }

        /// <summary>
        /// 设置并配置提供较高自定义级别的其他 RepositoryItem 属性。覆盖虚拟 XXXPropertyEditor 成员以修改
        /// DevExpress.ExpressApp.Win.Editors.BaseGridControl 和/或 DevExpress.ExpressApp.Win.Editors.ILookupPropertyEditor 编辑器的属性。
        /// </summary>
        /// <param name="item"></param>
        protected override void SetupRepositoryItem(DevExpress.XtraEditors.Repository.RepositoryItem item)
        {
            // The cast comes before base, so an item that is not a combo box fails at once with
            // InvalidCastException.
            RepositoryItemComboBox riCombox = (RepositoryItemComboBox)item;
            base.SetupRepositoryItem(item);
            // Only the form this class was generated from is scanned; a property of the same name on
            // other forms does not add their captions.
            foreach (var form in TypeRepository.GetItem<ISoftware>().Software.Forms)
            {
                // Only spaces are stripped, and only from the form name. A form named "Sales
                // Order" matches type SalesOrder, while the type name is compared as is and
                // case-sensitively.
                if (form.Name.Replace(" ", "") != ObjectType.Name)
                {
                    continue;
                }
                foreach (var property in form.Properties)
                {
                    // The stored property name gets the same spaces-only normalisation and is
                    // compared ordinally against PropertyName.
                    if (PropertyName == property.PropertyName.Replace(" ", ""))
                    {
                        foreach (var propertyItem in property.PropertyItems)
                        {
                            // Items are plain caption strings in the order the property lists
                            // them, so the value picked in the combo is the caption text.
                            riCombox.Items.Add(propertyItem.Caption);
                        }

                        // Stops at the first match within this form.
                        break;
                    }
                }
            }
        }
    }
}
