// Stand-in for DevExpress XAF: a controller of a window, active while the window is open, on the main window,
// the other windows or both.
namespace DevExpress.ExpressApp
{
    public class WindowController : Controller
    {
        public WindowType TargetWindowType { get; set; }

        internal override bool Fits(Frame frame)
        {
            Window window = frame as Window;
            return window != null && (TargetWindowType == WindowType.Any || (TargetWindowType == WindowType.Main) == window.IsMain);
        }
    }
}
