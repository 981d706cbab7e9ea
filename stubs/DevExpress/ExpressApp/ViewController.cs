// Stand-in for DevExpress XAF: a controller of the frame's view, active on views of its target type and kind (and
// of its class of view).
using System;

namespace DevExpress.ExpressApp
{
    public class ViewController : Controller
    {
        public Type TargetObjectType { get; set; }

        public ViewType TargetViewType { get; set; }

        public Type TypeOfView { get; set; }

        public View View
        {
            get { return Frame == null ? null : Frame.View; }
        }

        public IObjectSpace ObjectSpace
        {
            get { return View == null ? null : View.ObjectSpace; }
        }

        internal override bool Fits(Frame frame)
        {
            View view = frame.View;
            return view != null && (TypeOfView == null || TypeOfView.IsInstanceOfType(view))
                && (TargetObjectType == null || TargetObjectType.IsAssignableFrom(view.ObjectTypeInfo.Type))
                && (TargetViewType == ViewType.Any || TargetViewType == (view is ListView ? ViewType.ListView : ViewType.DetailView));
        }

        internal void ViewControlsCreated()
        {
            OnViewControlsCreated();
        }

        protected virtual void OnViewControlsCreated()
        {
        }
    }
}
