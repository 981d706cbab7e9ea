/*
 * Provides three date editors that all build on DatePropertyEditorBrirera and differ only in how
 * they reshape the shared RepositoryItemDateTimeEdit after the base setup. The full date-and-time
 * editor is registered as the default for DateTime properties. The year-only and month-and-year
 * editors pass false, so a view model must pick them explicitly. Each override calls the base
 * first and then replaces the calendar and mask settings, so the values written here win over the
 * model's EditMask and DisplayFormat.
 */
using System;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils;

namespace QuabeRa.Desktop.Common
{
    /// <summary>
    /// 日期样式属性编辑器类，如：2014-07-07
    /// </summary>
    [PropertyEditor(typeof(DateTime), true)]
    public class CalenderDateTimeEditorBrirera : DatePropertyEditorBrirera
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="info">IModelMemberViewItem对象</param>
        public CalenderDateTimeEditorBrirera(Type objectType, IModelMemberViewItem info)
           : base(objectType, info)
        {
        }

        /// <summary>
        /// 设置并配置提供较高自定义级别的其他 RepositoryItem 属性。覆盖虚拟 XXXPropertyEditor 成员以修改
        /// DevExpress.ExpressApp.Win.Editors.BaseGridControl 和/或 DevExpress.ExpressApp.Win.Editors.ILookupPropertyEditor 编辑器的属性。
        /// </summary>
        /// <param name="item"></param>
        protected override void SetupRepositoryItem(RepositoryItem item)
        {
            // Base runs first because it calls Init with the model's EditMask and DisplayFormat;
            // the mask lines below then overwrite that mask, whereas calling base last would put
            // the model mask back.
            base.SetupRepositoryItem(item);
            // The cast holds because the base editor's CreateRepositoryItem returns a
            // RepositoryItemDateTimeEdit; any other item type throws InvalidCastException.
            RepositoryItemDateTimeEdit riDateTime = (RepositoryItemDateTimeEdit)item;
            // Lets the drop-down calendar edit the time part as well, matching the "G" mask below,
            // which includes time.
            riDateTime.CalendarTimeEditing = DefaultBoolean.True;
            riDateTime.CalendarView = CalendarView.Classic;
            // With the advancing caret, the cursor moves on to the next date part once the current
            // one is filled.
            riDateTime.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
            // "G" is the .NET general date pattern: the short date followed by the long time of
            // the current culture. UseMaskAsDisplayFormat makes the unfocused text use the same
            // pattern.
            riDateTime.Mask.EditMask = "G";
            riDateTime.Mask.UseMaskAsDisplayFormat = true;
        }
    }

    /// <summary>
    /// 年份属性编辑器类，如：2014
    /// </summary>
    [PropertyEditor(typeof(DateTime), false)]
    public class YearPropertyEditorBrirera : DatePropertyEditorBrirera
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="info">IModelMemberViewItem对象</param>
        public YearPropertyEditorBrirera(Type objectType, IModelMemberViewItem info)
           : base(objectType, info)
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
            RepositoryItemDateTimeEdit riDateTime = (RepositoryItemDateTimeEdit)item;
            // Time editing is off because the value carries a meaningful year only.
            riDateTime.CalendarTimeEditing = DefaultBoolean.False;
            riDateTime.CalendarView = CalendarView.TouchUI;
            riDateTime.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
            // Only the four-digit year is typed and shown, for example 2014.
            riDateTime.Mask.EditMask = "yyyy";
            riDateTime.Mask.UseMaskAsDisplayFormat = true;
        }
    }

    /// <summary>
    /// 月份+年份属性编辑器类，如：2014年1月
    /// </summary>
    [PropertyEditor(typeof(DateTime), false)]
    public class MonthYearPropertyEditorBrirera : DatePropertyEditorBrirera
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objectType">对象类型</param>
        /// <param name="info">IModelMemberViewItem对象</param>
        public MonthYearPropertyEditorBrirera(Type objectType, IModelMemberViewItem info)
           : base(objectType, info)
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
            RepositoryItemDateTimeEdit riDateTime = (RepositoryItemDateTimeEdit)item;
            riDateTime.CalendarTimeEditing = DefaultBoolean.True;
            riDateTime.CalendarTimeEditing = DefaultBoolean.False;
            // Uses the same touch-style calendar as the year editor.
            riDateTime.CalendarView = CalendarView.TouchUI;
            riDateTime.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
            // "MMMM yyyy" shows the full month name and then the year, for example "January 2014"
            // in an English culture; no day is entered through this mask.
            riDateTime.Mask.EditMask = "MMMM yyyy";
            riDateTime.Mask.UseMaskAsDisplayFormat = true;
        }
    }
}
