using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Shows a software in the brand's layout
    /// </summary>
    public class SoftwareControl : XtraUserControl
    {
        private readonly PropertyGrid propertyGrid = new PropertyGrid { ToolbarVisible = false };

        public SoftwareControl()
        {
            SoftwareLayout = new LayoutControl { Dock = DockStyle.Fill };
            Controls.Add(SoftwareLayout);
            LayoutControlItem item = SoftwareLayout.AddItem();
            item.TextVisible = false;
            item.Control = propertyGrid;
        }

        public LayoutControl SoftwareLayout { get; private set; }

        public void Initialize(SoftwareObject software)
        {
            propertyGrid.SelectedObject = software;
        }
    }
}
