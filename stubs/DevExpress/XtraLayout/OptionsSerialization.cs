// Stand-in for DevExpress WinForms: how a layout is restored: DiscardOldItems drops written items that have no
// item in the control instead of making them.
namespace DevExpress.XtraLayout
{
    public class LayoutSerializationOptions
    {
        public bool DiscardOldItems { get; set; }
    }
}
