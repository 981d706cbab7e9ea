// Stand-in for DevExpress serializing: the options handed down a layout save (which layout parts to write).
namespace DevExpress.Utils
{
    public class OptionsLayoutBase
    {
        public static readonly OptionsLayoutBase FullLayout = new OptionsLayoutBase();
    }
}
