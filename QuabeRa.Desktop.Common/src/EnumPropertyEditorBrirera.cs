/*
 * Uses the framework's enum editor unchanged and only restyles the control it creates. The combo
 * box gets the application's system font and starts enabled or disabled according to the AllowEdit
 * result.
 */
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.XtraEditors;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Desktop.Common
{
    /// <summary>
    /// 枚举属性编辑器
    /// </summary>
    [PropertyEditor(typeof(Enum), true)]
    public class EnumPropertyEditorBrirera : EnumPropertyEditor
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="info">IModelMemberViewItem 对象</param>
        public EnumPropertyEditorBrirera(Type objectType, IModelMemberViewItem info)
            : base(objectType, info)
        {
        }

        /// <summary>
        /// 创建编辑器显示的基础控件和提供数据绑定并初始化控件的默认属性值。
        /// 不要调用此方法直接访问编辑器控件。 不创建控件时，请改用 Control 属性。
        /// </summary>
        /// <returns>ComboBoxEdit 对象</returns>
        protected override object CreateControlCore()
        {
            // The cast relies on the base enum editor building a ComboBoxEdit; any other control
            // type would throw InvalidCastException.
            var comboBox = (ComboBoxEdit)base.CreateControlCore();
            comboBox.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            comboBox.Enabled = AllowEdit.ResultValue;
            return comboBox;
        }
    }
}
