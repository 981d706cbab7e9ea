/*
 * Serves as the default editor for properties that reference XPCustomObject persistent objects. It
 * keeps the framework's lookup editor and is hidden from the designer toolbox. It sets only the
 * system font on the LookupEdit it creates and the control's initial enabled state from AllowEdit.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Win.Editors;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Desktop.Common
{
    /// <summary>
    /// 关联实体查找编辑器类
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    [PropertyEditor(typeof(XPCustomObject), true)]
    public class LookupPropertyEditorBrirera : LookupPropertyEditor
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objectType">对象类型。</param>
        /// <param name="model">IModelMemberViewItem对象</param>
        public LookupPropertyEditorBrirera(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
        }

        /// <summary>
        /// 创建编辑器显示的基础控件和提供数据绑定并初始化控件的默认属性值。
        /// 不要调用此方法直接访问编辑器控件。 不创建控件时，请改用 Control 属性。
        /// </summary>
        /// <returns>LookupEdit 对象。</returns>
        protected override object CreateControlCore()
        {
            // The cast relies on the base lookup editor producing a LookupEdit; the font and
            // Enabled are applied on top of its setup.
            var control = (LookupEdit)base.CreateControlCore();
            control.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            control.Enabled = AllowEdit.ResultValue;
            return control;
        }
    }
}
