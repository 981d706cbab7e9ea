/*
 * Provides a folder picker for string properties. DirectoryEdit is a breadcrumb control with two
 * fixed top nodes: a hidden root holding shortcuts to well-known shell folders, and a "Computer"
 * node listing fixed drives. Child nodes are filled lazily through QueryChildNodes, capped at
 * MaxEntitiesCount subfolders, and typed paths are accepted only if the folder exists.
 * DirectoryPropertyEditorBrirera hosts this control in detail views. It reads the stored path in
 * after creation and writes the path back on every PathChanged, while grids use a plain string
 * item.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Model;
using System.Drawing;
using DevExpress.Utils;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Xpo;
using System.Collections.Generic;
using System.IO;

namespace QuabeRa.Desktop.Common
{
    /// <summary>
    /// 文件夹与搜索框控件
    /// </summary>
    public class DirectoryEdit : BreadCrumbEdit
    {
        /// <summary>
        /// 最大实体显示数量
        /// </summary>
        public static readonly int MaxEntitiesCount = 80;

        /// <summary>
        /// 根目录节点
        /// </summary>
        BreadCrumbNode rootNode;

        /// <summary>
        /// 计算机节点
        /// </summary>
        BreadCrumbNode computerNode;

        /// <summary>
        /// 文件夹搜索框控件
        /// </summary>
        RepositoryItemBreadCrumbEdit repository;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DirectoryEdit()
        {
            // 初始化节点      

            #region 根节点

            rootNode = new BreadCrumbNode();
            // Properties_QueryChildNodes matches the caption "Root" to fill this node, so the two
            // must stay in step.
            rootNode.Caption = "Root";
            rootNode.Persistent = true;
            // Both nodes start empty; PopulateOnDemand makes the control raise QueryChildNodes
            // before they are first expanded, and that handler fills them.
            rootNode.PopulateOnDemand = true;
            // The root's caption is hidden, and the RootGlyph set below stands in for it.
            rootNode.ShowCaption = false;
            rootNode.Value = "Root";

            computerNode = new BreadCrumbNode();
            computerNode.Caption = "Computer";
            computerNode.Persistent = true;
            computerNode.PopulateOnDemand = true;
            computerNode.ShowCaption = true;
            computerNode.Value = "Computer";

            Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            Properties.RootGlyph = global::QuabeRa.Desktop.Common.Properties.Resources.open_16x16;
            Properties.ShowRootGlyph = true;
            Properties.BreadCrumbMode = BreadCrumbMode.List;
            // Sorting by caption applies to the displayed nodes; it does not change which
            // subfolders GetSubFolders keeps.
            Properties.SortNodesByCaption = true;
            Properties.Nodes.AddRange(new BreadCrumbNode[] { rootNode, computerNode });
            // The three handlers drive navigation together: new nodes are marked for lazy loading,
            // typed paths are checked, and children are loaded on demand.
            Properties.NewNodeAdding += Properties_NewNodeAdding;
            Properties.ValidatePath += Properties_ValidatePath;
            Properties.QueryChildNodes += Properties_QueryChildNodes;
            // Kept so that Repository exposes this control's own Properties instance.
            this.repository = this.Properties;


            #endregion

            // Runs after the nodes and handlers are in place, so the control opens on the desktop
            // folder with the drive roots in its history.
            Initialize();
        }

        /// <summary>
        /// 获取或设置目录路径。
        /// </summary>
        public string DirectoryPath
        {
            get { return Path; }
            set
            {
                // Null or empty input resets the control through Initialize instead of assigning
                // an empty Path, which also rebuilds the history list.
                if (string.IsNullOrEmpty(value))
                {
                    Initialize();
                }
                else
                {
                    Path = value;
                }
            }
        }


        /// <summary>
        /// 获取 RepositoryItemBreadCrumbEdit 实例。它不属于特定编辑器，
        /// 但包含多个编辑器通用的设置。
        /// </summary>
        public RepositoryItemBreadCrumbEdit Repository { get { return this.repository; } }


        /// <summary>
        /// 执行控件默认初始化。
        /// </summary>
        void Initialize()
        {
            // 默认目录为：桌面
            Path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // History is cleared first so that repeated resets do not add each drive root again.
            this.Properties.History.Clear();

            // 加入磁盘路径
            foreach (var item in GetFixedDrives())
            {
                // Each fixed drive root, for example "C:\", becomes a history entry the user can
                // pick from the drop-down.
                this.Properties.History.Add(new BreadCrumbHistoryItem(item.RootDirectory.ToString()));
            }
        }


        #region 节点

        /// <summary>
        /// 初始化根节点
        /// </summary>
        /// <param name="node"></param>
        void InitBreadCrumbRootNode(BreadCrumbNode node)
        {
            // The root's children are seven shell-folder shortcuts, with fixed English captions
            // and values taken from Environment.GetFolderPath for the current user.
            node.ChildNodes.Add(new BreadCrumbNode("Desktop", Environment.GetFolderPath(Environment.SpecialFolder.Desktop)));
            node.ChildNodes.Add(new BreadCrumbNode("Documents", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)));
            node.ChildNodes.Add(new BreadCrumbNode("Music", Environment.GetFolderPath(Environment.SpecialFolder.MyMusic)));
            node.ChildNodes.Add(new BreadCrumbNode("Pictures", Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)));
            node.ChildNodes.Add(new BreadCrumbNode("Video", Environment.GetFolderPath(Environment.SpecialFolder.MyVideos)));
            node.ChildNodes.Add(new BreadCrumbNode("Program Files", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)));
            node.ChildNodes.Add(new BreadCrumbNode("Windows", Environment.GetFolderPath(Environment.SpecialFolder.Windows)));
        }

        /// <summary>
        /// 初始化计算机节点
        /// </summary>
        /// <param name="node"></param>
        void InitBreadCrumbComputerNode(BreadCrumbNode node)
        {
            // 加入当前计算机可用磁盘目录
            foreach (DriveInfo item in GetFixedDrives())
            {
                // The caption is the drive name, for example "D:\", and the value is its root
                // DirectoryInfo.
                node.ChildNodes.Add(new BreadCrumbNode(item.Name, item.RootDirectory));
            }
        }

        /// <summary>
        /// 创建节点
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        protected BreadCrumbNode CreateNode(string path)
        {
            // DirectoryInfo.Name yields the last path segment, so "C:\Data\Logs" gives "Logs";
            // that name becomes both the caption and the value of the new node.
            var caption = new DirectoryInfo(path).Name;
            return new BreadCrumbNode(caption, caption, true);
        }
        #endregion

        /// <summary>
        /// 获取当前计算机可用磁盘目录
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DriveInfo> GetFixedDrives()
        {
            foreach (var item in DriveInfo.GetDrives())
            {
                // Only fixed drives are listed; removable, network, optical and RAM drives are
                // skipped.
                if (item.DriveType == DriveType.Fixed)
                {
                    // The enumeration is lazy, so DriveInfo.GetDrives runs again each time the
                    // result is enumerated and callers see the current drive set.
                    yield return item;
                }
            }
        }



        #region 事件

        /// <summary>
        /// 查询子节点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Properties_QueryChildNodes(object sender, BreadCrumbQueryChildNodesEventArgs e)
        {
            //  这个方法在 RepositoryItemBreadCrumbEdit.QueryChildNodes 事件处理程序中调用。
            //  如果 RepositoryItemBreadCrumbEdit.PopulateOnDemand 设置为 true ，
            //  则在导航显示指定节点的子节点之前调用QueryChildNodes事件。

            // 当在根节点单击时生成节点
            if (string.Equals(e.Node.Caption, "Root", StringComparison.Ordinal))
            {
                // Matching is by exact, case-sensitive caption, so any node captioned "Root" or
                // "Computer" gets these fixed children rather than a folder listing.
                InitBreadCrumbRootNode(e.Node);
            }
            else if (string.Equals(e.Node.Caption, "Computer", StringComparison.Ordinal))
            {
                InitBreadCrumbComputerNode(e.Node);
            }
            else
            {
                // 获取当前节点对应的路径
                var pathRoot = e.Node.Path;
                // A node whose path is not an existing folder, such as one deleted since it was
                // listed, gets no children instead of an error.
                if (!Directory.Exists(pathRoot))
                {
                    return;
                }

                // 获取路径的子目录
                var subs = GetSubFolders(pathRoot);
                // At most MaxEntitiesCount children are added per node, because GetSubFolders
                // truncates the list.
                for (int i = 0; i < subs.Length; i++)
                {
                    // 为当前目录创建一个节点节点
                    e.Node.ChildNodes.Add(CreateNode(subs[i]));
                }
            }
        }

        /// <summary>
        /// 验证路径事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Properties_ValidatePath(object sender, BreadCrumbValidatePathEventArgs e)
        {
            // 输入指定路径不存在时设置为无效目录
            if (!Directory.Exists(e.Path))
            {
                // Cancel rejects a typed path that is not an existing folder, such as a mistyped
                // one.
                e.ValidationResult = BreadCrumbValidatePathResult.Cancel;
                return;
            }

            // CreateNodes lets the control build nodes for the parts of the path, and
            // NewNodeAdding then marks those nodes for lazy loading.
            e.ValidationResult = BreadCrumbValidatePathResult.CreateNodes;
        }

        /// <summary>
        /// 节点添加事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Properties_NewNodeAdding(object sender, BreadCrumbNewNodeAddingEventArgs e)
        {
            // This way, nodes created from a validated path also raise QueryChildNodes and get
            // their subfolders listed when expanded.
            e.Node.PopulateOnDemand = true;
        }


        #endregion

        #region 目录操作

        /// <summary>
        /// 获取目录下子文件夹
        /// </summary>
        /// <param name="rootDir">路径</param>
        /// <returns></returns>
        public static string[] GetSubFolders(string rootDir)
        {
            // GetSubDirs returns null on any failure, such as a folder whose listing is denied,
            // and that null becomes an empty array here.
            var subDirs = GetSubDirs(rootDir);
            if (subDirs == null)
            {
                return new string[0];
            }

            // With MaxEntitiesCount at 80, a folder with 50 subfolders is returned unchanged. With
            // 120, the list is cut to the first 80 in the order Directory.GetDirectories returned
            // them, and the other 40 are not shown.
            if (subDirs.Length <= MaxEntitiesCount)
            {
                return subDirs;
            }

            var desired = new string[MaxEntitiesCount];
            Array.Copy(subDirs, desired, desired.Length);
            return desired;
        }

        /// <summary>
        /// 获取目录下子文件夹
        /// </summary>
        /// <param name="dir">路径</param>
        /// <returns></returns>
        public static string[] GetSubDirs(string dir)
        {
            string[] directories = null;
            try
            {
                // Lists the top level only; nested folders are listed when their own node is
                // expanded.
                directories = Directory.GetDirectories(dir, "*", SearchOption.TopDirectoryOnly);
            }
            catch { }
            // Any exception from GetDirectories, such as access denied or a missing or invalid
            // path, is swallowed and leaves directories null.
            return directories;
        }
        #endregion
    }

    /// <summary>
    /// 文件夹属性编辑器
    /// </summary>
    [PropertyEditor(typeof(string), false)]
    public class DirectoryPropertyEditorBrirera : DXPropertyEditor
    {
        /// <summary>
        /// 文件夹与搜索框控件
        /// </summary>
        DirectoryEdit directoryEdit;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="objectType">对象类型。</param>
        /// <param name="model">IModelMemberViewItem 对象。</param>
        public DirectoryPropertyEditorBrirera(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
        }


        /// <summary>
        /// 创建用于显示或编辑属性值的 Windows 窗体控件。
        /// </summary>
        /// <returns>DirectoryEdit 对象。</returns>
        protected override object CreateControlCore()
        {
            // The control is kept in a field because GetControlValueCore, WriteValueCore and
            // ReadValueCore all use its Path.
            this.directoryEdit = new DirectoryEdit();
            this.directoryEdit.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            // Every path change, including browsing through nodes, writes the new path to the
            // property through WriteValueCore.
            this.directoryEdit.PathChanged += DirectoryEdit_PathChanged;
            this.directoryEdit.Enabled = AllowEdit.ResultValue;
            return directoryEdit;
        }

        /// <summary>
        /// 创建并将默认 RepositoryItem 传递给 DevExpress .XtraEditors.Repository命名空间。
        /// 当派生类的成员验证器为IsLookupEditor并且只允许HelperSource定义的值时，重写此方法以
        /// 返回使用RepositoryItemLookUpEdit编辑器类型。
        /// </summary>
        /// <returns>RepositoryItem 对象。</returns>
        protected override RepositoryItem CreateRepositoryItem()
        {
            // Lists and grids show the value as plain text limited to the model's MaxLength, not
            // as a breadcrumb.
            return new RepositoryItemStringEdit(this.Model.MaxLength);
        }


        /// <summary>
        /// 设置并配置提供较高自定义级别的其他 RepositoryItem 属性。覆盖虚拟 XXXPropertyEditor 成员以修改
        /// DevExpress.ExpressApp.Win.Editors.BaseGridControl 和/或 DevExpress.ExpressApp.Win.Editors.ILookupPropertyEditor 编辑器的属性。
        /// </summary>
        /// <param name="item"></param>
        protected override void SetupRepositoryItem(DevExpress.XtraEditors.Repository.RepositoryItem item)
        {
            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            // Two item kinds are handled; any other item type fails the cast in the else branch
            // with InvalidCastException.
            if (item is RepositoryItemStringEdit)
            {
                // 通用（一般情况下）
                RepositoryItemStringEdit riTextEdit = (RepositoryItemStringEdit)item;
                riTextEdit.AllowNullInput = DefaultBoolean.True;
                riTextEdit.Appearance.Font = font;
                riTextEdit.AppearanceDisabled.Font = font;
                riTextEdit.AppearanceFocused.Font = font;
                riTextEdit.AppearanceReadOnly.Font = font;
            }
            else
            {
                // 文件夹搜索框控件
                var breadCrumbItem = (RepositoryItemBreadCrumbEdit)item;
                breadCrumbItem.AllowNullInput = DefaultBoolean.True;
                breadCrumbItem.Appearance.Font = font;
                breadCrumbItem.AppearanceDisabled.Font = font;
                breadCrumbItem.AppearanceDropDown.Font = font;
                breadCrumbItem.AppearanceFocused.Font = font;
                breadCrumbItem.AppearanceReadOnly.Font = font;
            }
            // Here base runs after the font setup, the reverse of the order in the date editors.
            base.SetupRepositoryItem(item);
        }

        /// <summary>
        /// 对象属性执行默认值读写操作
        /// </summary>
        #region Write & Read Value

        //浏览目录
        private void DirectoryEdit_PathChanged(object sender, BreadCrumbPathChangedEventArgs e)
        {
            // Calls WriteValueCore directly, which writes nothing while no object is bound.
            WriteValueCore();
        }

        //读取数据库
        protected override void OnControlCreated()
        {
            // Base runs first so the control is in place, and then ReadValue copies the stored
            // path into it.
            base.OnControlCreated();
            ReadValue();
        }

        //从模型对象获取值
        protected override object GetControlValueCore()
        {
            // Before the control exists, the value reads as an empty string.
            if (directoryEdit != null)
            {
                return directoryEdit.Path;
            }
            return "";
        }


        //设置模型对象的值
        protected override void WriteValueCore()
        {
            // Both checks keep writes from happening before the control is built or while no
            // object is bound.
            if (directoryEdit != null && CurrentObject != null)
            {
                PropertyValue = directoryEdit.Path;
            }
        }

        /// <summary>
        /// Works as the inverse of WriteValueCore: it copies the stored property value into the
        /// control's path.
        /// </summary>
        protected override void ReadValueCore()
        {
            // A null or empty stored value puts the control back on the desktop, where a new control
            // starts, instead of leaving the previous object's path.
            if (directoryEdit != null && CurrentObject != null)
            {
                // The cast requires the property to hold a string or null; a value of any other
                // type throws InvalidCastException.
                directoryEdit.DirectoryPath = (string)PropertyValue;
            }
        }

        #endregion

    }

}
