// Stand-in for DevExpress WinForms: a calculator editor: the number editor with two decimal places.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CalcEdit : SpinEdit
    {
        public CalcEdit()
        {
            ((NumericUpDown)Controls[0]).DecimalPlaces = 2;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCalcEdit();
        }
    }
}
