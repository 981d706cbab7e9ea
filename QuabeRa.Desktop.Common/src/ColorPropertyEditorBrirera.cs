using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraEditors;
using System.Drawing;
using QuabeRa.Utils;
using QuabeRa.Core.Interfaces;

namespace QuabeRa.Desktop.Common
{
    /// <summary>
    /// 颜色属性编辑器
    /// </summary>
    [PropertyEditor(typeof(Color), true)]
    public class ColorPropertyEditorBrirera : DXPropertyEditor
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="objectType">对象类型。</param>
        /// <param name="model">IModelMemberViewItem 对象。</param>
        public ColorPropertyEditorBrirera(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
            // Binds the value to ColorEdit.Color rather than EditValue.
            this.ControlBindingProperty = "Color";
        }

        /// <summary>
        /// 创建用于显示或编辑属性值的 Windows 窗体控件。
        /// </summary>
        /// <returns>ColorEdit 对象。</returns>
        /// <remarks>
        /// 设置 colorEdit.Font 为默认字体
        /// 设置 colorEdit.Enabled 为可编辑实现按钮控制编辑功能
        ///</remarks>
        protected override object CreateControlCore()
        {
            // Enabled is read once at creation; the font is set here for the form control, while
            // SetupRepositoryItem sets it for grid cells.
            return new ColorEdit()
            {
                Font = TypeRepository.GetItem<ISoftware>().SystemFont,
                Enabled=AllowEdit.ResultValue
            };
        }

        /// <summary>
        /// 创建并将默认 RepositoryItem 传递给 DevExpress .XtraEditors.Repository命名空间。
        /// 当派生类的成员验证器为IsLookupEditor并且只允许HelperSource定义的值时，重写此方法以
        /// 返回使用RepositoryItemLookUpEdit编辑器类型。
        /// </summary>
        /// <returns>RepositoryItem 对象。</returns>
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemColorEdit();
        }

        /// <summary>
        /// 设置并配置提供较高自定义级别的其他 RepositoryItem 属性。覆盖虚拟 XXXPropertyEditor 成员以修改
        /// DevExpress.ExpressApp.Win.Editors.BaseGridControl 和/或 DevExpress.ExpressApp.Win.Editors.ILookupPropertyEditor 编辑器的属性。
        /// </summary>
        /// <param name="item"></param>
        protected override void SetupRepositoryItem(RepositoryItem item)
        {
            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            // CreateRepositoryItem always returns a RepositoryItemColorEdit, so this cast holds
            // unless that method is overridden.
            var colorItem = (RepositoryItemColorEdit)item;
            // Null input is allowed, so the user can clear the colour.
            colorItem.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            colorItem.Appearance.Font = font;
            colorItem.AppearanceDisabled.Font = font;
            colorItem.AppearanceDropDown.Font = font;
            colorItem.AppearanceFocused.Font = font;
            colorItem.AppearanceReadOnly.Font = font;
            // The base call runs last, so any font it assigns replaces the ones set above.
            base.SetupRepositoryItem(item);
        }
    }
}
