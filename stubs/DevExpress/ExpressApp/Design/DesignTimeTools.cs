// Stand-in for DevExpress XAF: whether code runs in a designer; it never does here.
namespace DevExpress.ExpressApp.Design
{
    public static class DesignTimeTools
    {
        public static bool IsDesignMode
        {
            get { return false; }
        }
    }
}
