/*
 * Serves as the default editor for float properties. It keeps the framework's float editor and
 * adjusts only the repository item used in grids and lists. It sets the system font, reapplies the
 * model's edit mask and display format and sets null input from AllowNull. Finally it calls
 * CreateRestrictions on the item.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Model;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Desktop.Common
{
    /// <summary>
    /// 浮点数属性编辑器
    /// </summary>
    [PropertyEditor(typeof(float), true)]
    public class FloatPropertyEditorBrirera : FloatPropertyEditor
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="model">IModelMemberViewItem 对象</param>
        public FloatPropertyEditorBrirera(Type objectType, IModelMemberViewItem model)
           : base(objectType, model)
        {
        }

        /// <summary>
        /// 设置并配置提供较高自定义级别的其他 RepositoryItem 属性。覆盖虚拟 XXXPropertyEditor 成员以修改
        /// DevExpress.ExpressApp.Win.Editors.BaseGridControl 和/或 DevExpress.ExpressApp.Win.Editors.ILookupPropertyEditor 编辑器的属性。
        /// </summary>
        /// <param name="item"></param>
        protected override void SetupRepositoryItem(RepositoryItem item)
        {
            base.SetupRepositoryItem(item);
            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            // The item is handled as a RepositoryItemIntegerEdit, so the cast requires the base
            // item to be of that type or derived from it.
            var integerItem = (RepositoryItemIntegerEdit)item;
            integerItem.Appearance.Font = font;
            integerItem.AppearanceDisabled.Font = font;
            integerItem.AppearanceFocused.Font = font;
            integerItem.AppearanceReadOnly.Font = font;
            integerItem.Init(EditMask, DisplayFormat);
            // Unlike in the date editor, a disallowed null maps to False rather than Default, so
            // an empty value cannot be entered.
            integerItem.AllowNullInput = AllowNull ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            // Called last, after Init has set the mask and display format.
            CreateRestrictions(item);
        }
    }
}
