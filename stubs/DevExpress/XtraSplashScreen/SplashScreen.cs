// Stand-in for DevExpress WinForms: the splash screen form: a borderless centred form showing the program's name
// while it starts.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : XtraForm
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(450, 200);
            BackColor = Color.White;
            Label title = new Label();
            title.Dock = DockStyle.Fill;
            title.TextAlign = ContentAlignment.MiddleCenter;
            title.Font = new Font(FontFamily.GenericSansSerif, 16f);
            title.Text = Application.ProductName + "\r\n\r\nStarting...";
            Controls.Add(title);
        }
    }
}
