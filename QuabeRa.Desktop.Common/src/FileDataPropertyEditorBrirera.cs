/*
 * Registered as the default editor for FileData properties, it keeps the framework's file
 * attachment editor. It changes only the font of the FileDataEdit it creates and whether that
 * control starts enabled.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.FileAttachments.Win;
using DevExpress.Persistent.BaseImpl;
using System.Drawing;
using QuabeRa.Utils;
using QuabeRa.Core.Interfaces;

namespace QuabeRa.Desktop.Common
{
    /// <summary>
    /// 文件属性编辑器类
    /// </summary>
    [PropertyEditor(typeof(FileData), true)]
    public class FileDataPropertyEditorBrirera : FileDataPropertyEditor
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="objectType">对象类型。</param>
        /// <param name="model">IModelMemberViewItem 对象。</param>
        public FileDataPropertyEditorBrirera(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
        }

        /// <summary>
        /// 创建用于显示或编辑属性值的 Windows 窗体控件。
        /// </summary>
        /// <returns>FileDataEdit 对象。</returns>
        protected override object CreateControlCore()
        {
            // Base builds and configures the FileDataEdit; the cast assumes that type, and only
            // the font and Enabled are changed afterwards.
            FileDataEdit editor = (FileDataEdit)base.CreateControlCore();
            editor.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            // Enabled reflects AllowEdit as evaluated when the control is created.
            editor.Enabled = AllowEdit.ResultValue;
            return editor;
        }
    }
}
