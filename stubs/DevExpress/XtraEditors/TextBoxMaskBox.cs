// Stand-in for DevExpress WinForms: the text box inside a text editor.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TextBoxMaskBox : TextBox
    {
        public string MaskBoxText
        {
            get { return Text; }
        }
    }
}
