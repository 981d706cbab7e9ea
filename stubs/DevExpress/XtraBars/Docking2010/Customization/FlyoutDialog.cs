// Stand-in for DevExpress WinForms: shows a control as a modal dialog over its owner; the dialog's result is
// what a button with a DialogResult in the control (or Close) sets. The control is taken back out of the
// dialog afterwards, so it is not disposed with it.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;

namespace DevExpress.XtraBars.Docking2010.Customization
{
    public static class FlyoutDialog
    {
        public static DialogResult Show(Form owner, Control content, FlyoutProperties properties)
        {
            using (Form dialog = new Form())
            {
                FlyoutStyle style = properties == null ? FlyoutStyle.Default : properties.Style;
                dialog.Text = content.Text;
                dialog.FormBorderStyle = style == FlyoutStyle.Popup ? FormBorderStyle.FixedToolWindow : FormBorderStyle.FixedDialog;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ShowInTaskbar = false;
                dialog.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                Size size = content.Size;
                dialog.ClientSize = new Size(Math.Max(size.Width, 200), Math.Max(size.Height, 80));
                DockStyle dock = content.Dock;
                Control parent = content.Parent;
                content.Dock = DockStyle.Fill;
                dialog.Controls.Add(content);
                try
                {
                    return owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                }
                finally
                {
                    dialog.Controls.Remove(content);
                    content.Dock = dock;
                    if (parent != null && !parent.IsDisposed)
                    {
                        content.Parent = parent;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the flyout that shows the control, with the given result.
        /// </summary>
        public static void Close(Control content, DialogResult result)
        {
            Form dialog = content == null ? null : content.FindForm();
            if (dialog != null && dialog.Modal)
            {
                dialog.DialogResult = result;
            }
        }
    }
}
