// Stand-in for DevExpress WinForms: a colour editor whose edit value is a Color, named in its read-only box (empty
// for no colour); its drop-down button picks a colour in a colour dialog.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ColorEdit : ButtonEdit
    {
        public ColorEdit()
        {
            TextBox.ReadOnly = true;
        }

        public Color Color
        {
            get { return EditValue is Color ? (Color)EditValue : Color.Empty; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();

        protected override void ShowEditValue(object value)
        {
            base.ShowEditValue(value is Color ? (((Color)value).IsEmpty ? string.Empty : ((Color)value).Name) : value);
        }

        protected override void OnButtonClick(EditorButton button)
        {
            using (ColorDialog dialog = new ColorDialog { Color = Color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    EditValue = dialog.Color;
                }
            }
            base.OnButtonClick(button);
        }
    }
}
