// Stand-in for DevExpress Printing: what a printable component link prints (the document servers).
namespace DevExpress.XtraPrinting
{
    public interface IPrintable
    {
    }
}
