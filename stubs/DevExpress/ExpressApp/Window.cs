// Stand-in for DevExpress XAF: a window: a frame shown by a form (its template), the main one or another; its
// window controllers are activated when it opens.
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.ExpressApp
{
    public class Window : Frame
    {
        public Window(XafApplication application, bool isMain)
            : base(application)
        {
            IsMain = isMain;
            Controllers.OfType<WindowController>().Where(controller => controller.Fits(this)).ToList().ForEach(controller => controller.Activate());
        }

        public bool IsMain { get; private set; }

        public object Template { get; set; }

        public void Close()
        {
            ((Form)Template).Close();
        }
    }
}
