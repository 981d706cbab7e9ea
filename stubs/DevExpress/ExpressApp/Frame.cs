// Stand-in for DevExpress XAF: a frame: a view with the application's controllers; setting a view saves the last
// one's model and deactivates its controllers, activates those that fit the new one and creates its controls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.ExpressApp
{
    public class Frame
    {
        public Frame(XafApplication application)
        {
            Application = application;
            Controllers = application.CreateControllers();
            Controllers.ForEach(controller => controller.Frame = this);
        }

        public event EventHandler ViewChanged;

        public XafApplication Application { get; private set; }

        public View View { get; private set; }

        public List<Controller> Controllers { get; private set; }

        public T GetController<T>() where T : Controller
        {
            return Controllers.OfType<T>().FirstOrDefault();
        }

        public void SetView(View view)
        {
            List<ViewController> viewControllers = Controllers.OfType<ViewController>().ToList();
            if (View != null)
            {
                View.SaveModel();
                Application.SaveModel();
            }
            viewControllers.Where(controller => controller.Active).ToList().ForEach(controller => controller.Deactivate());
            if (View != null)
            {
                View.Dispose();
            }
            View = view;
            if (view != null)
            {
                List<ViewController> fitting = viewControllers.Where(controller => controller.Fits(this)).ToList();
                fitting.ForEach(controller => controller.Activate());
                view.CreateControls();
                fitting.ForEach(controller => controller.ViewControlsCreated());
            }
            ViewChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
