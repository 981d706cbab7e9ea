// Stand-in for DevExpress WinForms: an item of an image combo box: the text shown and its value.
namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value)
        {
            Description = description;
            Value = value;
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
