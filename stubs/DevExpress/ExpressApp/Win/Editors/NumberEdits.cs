// Stand-in for DevExpress XAF WinForms: the number editors of integer, decimal and float properties (the number
// editor, with two decimal places for decimals and floats) and their settings; Init takes the model's mask and format.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class IntegerEdit : SpinEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemIntegerEdit();
        }
    }

    public class DecimalEdit : IntegerEdit
    {
        public DecimalEdit()
        {
            ((NumericUpDown)Controls[0]).DecimalPlaces = 2;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDecimalEdit();
        }
    }

    public class FloatEdit : DecimalEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemFloatEdit();
        }
    }

    public class RepositoryItemIntegerEdit : RepositoryItemButtonEdit
    {
        public void Init(string editMask, string displayFormat)
        {
            Mask.EditMask = editMask;
            DisplayFormat.FormatString = displayFormat;
        }
    }

    public class RepositoryItemDecimalEdit : RepositoryItemIntegerEdit
    {
    }

    public class RepositoryItemFloatEdit : RepositoryItemDecimalEdit
    {
    }
}
