/*
 * Shows and edits an image property through GraphicControl, a preview control from this program's
 * Controls namespace. The control is kept in a field so that the Photo pass-through property can
 * reach it. ControlBindingProperty names "Photo" as the member the framework binds the value to.
 * Lists and grids instead get an image item that squeezes the picture into the cell.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Model;
using QuabeRa.Desktop.Common.Controls;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace QuabeRa.Desktop.Common
{
    /// <summary>
    /// 图片属性编辑器类，带图片预览。
    /// </summary>
   public class GraphicPropertyEditorBrirera:WinPropertyEditor
    {
        /// <summary>
        /// Null until CreateControlCore runs; Photo reads and writes through it.
        /// </summary>
        GraphicControl graphic;


        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="objectType">对象类型。</param>
        /// <param name="info">IModelMemberViewItem 对象。</param>
        public GraphicPropertyEditorBrirera(Type objectType, IModelMemberViewItem info)
            : base(objectType, info)
        {
            this.ControlBindingProperty = "Photo";
        }


        /// <summary>
        /// 创建用于显示或编辑属性值的 Windows 窗体控件。
        /// </summary>
        /// <returns>GraphicControl。</returns>
        protected override object CreateControlCore()
        {
            graphic = new GraphicControl();
            // Unlike the other editors, no font is applied here; only Enabled is set from
            // AllowEdit.
            graphic.Enabled = AllowEdit.ResultValue;
            return graphic;
        }

        /// <summary>
        /// 返回或设置显示的图像。
        /// </summary>
       public Image Photo { get{ return graphic.Photo; } set{ graphic.Photo=value;} }


        /// <summary>
        /// 创建一个用于显示 PropertyEditor 中的图片内容的控件。
        /// </summary>
        /// <returns>RepositoryItemImageEdit 对象。</returns>
       protected override RepositoryItem CreateRepositoryItem()
       {
           RepositoryItemImageEdit repositoryItemImageEdit = new RepositoryItemImageEdit();
           // Squeeze shrinks images larger than the cell to fit and leaves smaller ones at their
           // own size.
           repositoryItemImageEdit.SizeMode = PictureSizeMode.Squeeze;

           return repositoryItemImageEdit;
       }
    }
}
