// Stand-in for DevExpress WinForms: a push button with its own look and feel (whose painters draw skin previews).
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        UserLookAndFeel lookAndFeel;

        public UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); }
        }
    }
}
