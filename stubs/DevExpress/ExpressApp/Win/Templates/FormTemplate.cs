// Stand-in for DevExpress XAF WinForms: the form of a window: the actions of its active controllers as buttons of
// a tool strip (shown while active, enabled while they can run on the view's selection; the view is read again
// after each), on the main window the navigation items as a tree, and the view, scrolled where it is larger.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.XtraEditors;

namespace DevExpress.ExpressApp.Win.Templates
{
    public class FormTemplate : XtraForm
    {
        private readonly ToolStrip actionsBar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private readonly Panel viewSite = new Panel { Dock = DockStyle.Fill, AutoScroll = true };

        public FormTemplate(Window window)
        {
            Window = window;
            window.Template = this;
            Size = new Size(900, 600);
            Controls.Add(viewSite);
            if (window.IsMain)
            {
                SingleChoiceAction navigation = window.GetController<ShowNavigationItemController>().ShowNavigationItemAction;
                TreeView tree = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
                tree.Nodes.AddRange(navigation.Items.Select(Node).ToArray());
                tree.ExpandAll();
                tree.NodeMouseClick += (sender, e) => navigation.DoExecute((ChoiceActionItem)e.Node.Tag);
                Controls.Add(tree);
            }
            Controls.Add(actionsBar);
            window.ViewChanged += (sender, e) => ShowView();
            ShowView();
        }

        public Window Window { get; private set; }

        private static TreeNode Node(ChoiceActionItem item)
        {
            return new TreeNode(item.Caption, item.Items.Select(Node).ToArray()) { Tag = item };
        }

        private void ShowView()
        {
            View view = Window.View;
            Text = view == null ? Window.Application.Title : view.Caption + " - " + Window.Application.Title;
            viewSite.Controls.Clear();
            actionsBar.Items.Clear();
            foreach (SimpleAction action in Window.Controllers.Where(controller => controller.Active).SelectMany(controller => controller.Actions).OfType<SimpleAction>())
            {
                ToolStripButton button = new ToolStripButton(action.Caption) { Tag = action };
                button.Click += (sender, e) =>
                {
                    // The focus leaves the editor typed in, so that it takes its text as a bar's click makes it do.
                    actionsBar.Focus();
                    action.DoExecute();
                    Window.View?.Refresh();
                    UpdateActions();
                };
                actionsBar.Items.Add(button);
            }
            if (view != null)
            {
                viewSite.Controls.Add((Control)view.Control);
                view.SelectionChanged += (sender, e) => UpdateActions();
            }
            UpdateActions();
        }

        private void UpdateActions()
        {
            foreach (ToolStripItem button in actionsBar.Items)
            {
                ActionBase action = (ActionBase)button.Tag;
                button.Available = action.Active.ResultValue;
                button.Enabled = action.CanExecute();
            }
        }
    }
}
