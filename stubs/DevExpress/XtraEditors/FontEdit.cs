// Stand-in for DevExpress WinForms: a font name editor; its drop-down button picks a font in a font dialog. Its
// text is the chosen name, or the null text while none is chosen.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class FontEdit : ButtonEdit
    {
        public FontEdit()
        {
            TextBox.ReadOnly = true;
        }

        public override string Text
        {
            get { return EditValue == null ? Properties.NullText : base.Text; }
            set { base.Text = value; }
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();

        protected override void OnButtonClick(EditorButton button)
        {
            using (FontDialog dialog = new FontDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    EditValue = dialog.Font.Name;
                }
            }
            base.OnButtonClick(button);
        }
    }
}
