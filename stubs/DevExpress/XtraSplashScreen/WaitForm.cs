// Stand-in for DevExpress WinForms: the default wait form: a small centred form with a caption and a description.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    public class WaitForm : XtraForm
    {
        readonly Label caption = new Label();
        readonly Label description = new Label();

        /// <summary>
        /// Unlike the DevExpress default wait form, which shows an animated progress indicator,
        /// this one shows only its caption and description labels.
        /// </summary>
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(300, 80);
            caption.Dock = DockStyle.Top;
            caption.Height = 30;
            caption.Font = new Font(Font, FontStyle.Bold);
            caption.TextAlign = ContentAlignment.MiddleCenter;
            description.Dock = DockStyle.Fill;
            description.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(description);
            Controls.Add(caption);
        }

        public void SetCaption(string text)
        {
            caption.Text = text;
        }

        public void SetDescription(string text)
        {
            description.Text = text;
        }
    }
}
