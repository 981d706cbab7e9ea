// Stand-in for DevExpress WinForms: an editor's settings, shared by the editors made from it (bar edit items);
// appearances and sizing are stored values.
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            AutoHeight = true;
        }

        public string Name { get; set; }

        public bool AutoHeight { get; set; }

        public bool ReadOnly { get; set; }

        public string NullText { get; set; }

        public DefaultBoolean AllowNullInput { get; set; }

        public bool Enabled { get; set; } = true;

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public virtual string EditorTypeName
        {
            get { return GetType().Name.Replace("RepositoryItem", ""); }
        }

        public virtual string GetDisplayText(object editValue)
        {
            return editValue == null ? string.Empty : DisplayFormat.GetDisplayText(editValue);
        }

        /// <summary>
        /// Copies only ReadOnly and NullText; DevExpress's Assign copies all the settings of the
        /// given item.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            ReadOnly = item.ReadOnly;
            NullText = item.NullText;
        }

        /// <summary>
        /// Empty, as is EndUpdate; in DevExpress, setting changes made between the two are applied
        /// together at EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public AppearanceObject Appearance { get; private set; }

        public AppearanceObject AppearanceDisabled { get; private set; }

        public AppearanceObject AppearanceFocused { get; private set; }

        public AppearanceObject AppearanceReadOnly { get; private set; }

        /// <summary>
        /// Makes an editor that uses these settings.
        /// </summary>
        public virtual BaseEdit CreateEditor()
        {
            return null;
        }

        protected BaseEdit Attach(BaseEdit editor)
        {
            editor.AssignProperties(this);
            return editor;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
