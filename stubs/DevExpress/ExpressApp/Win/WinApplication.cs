// Stand-in for DevExpress XAF WinForms: the application of a Windows Forms program: it logs on and shows the main
// window, whose view's model is saved when it closes; detail views open in windows of their own, and when one closes
// the main window's list is read again.
using System.Windows.Forms;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Templates;

namespace DevExpress.ExpressApp.Win
{
    public abstract class WinApplication : XafApplication
    {
        public Window MainWindow { get; private set; }

        public void Start()
        {
            Logon();
            ShowStartupWindow();
            Application.Run((Form)MainWindow.Template);
        }

        public void ShowStartupWindow()
        {
            MainWindow = new Window(this, true);
            FormTemplate form = new FormTemplate(MainWindow);
            form.FormClosed += (sender, e) => MainWindow.SetView(null);
            form.Show();
        }

        internal override void ShowDetailView(DetailView view)
        {
            Window window = new Window(this, false);
            window.SetView(view);
            FormTemplate form = new FormTemplate(window);
            form.FormClosed += (sender, e) =>
            {
                window.SetView(null);
                RefreshController refresh = MainWindow.GetController<RefreshController>();
                if (refresh.Active)
                {
                    refresh.RefreshAction.DoExecute();
                }
            };
            form.Show();
        }
    }
}
