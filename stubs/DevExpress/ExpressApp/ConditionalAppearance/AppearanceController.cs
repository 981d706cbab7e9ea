// Stand-in for DevExpress XAF conditional appearance: applies the appearance of a detail view's items once their
// controls are created (the classes declare no appearance rules, so each keeps its own) and tells of each item.
using System;
using DevExpress.ExpressApp.Editors;

namespace DevExpress.ExpressApp.ConditionalAppearance
{
    public class AppearanceController : ViewController<DetailView>
    {
        public event EventHandler<ApplyAppearanceEventArgs> AppearanceApplied;

        protected override void OnViewControlsCreated()
        {
            foreach (PropertyEditor item in View.GetItems<PropertyEditor>())
            {
                AppearanceApplied?.Invoke(this, new ApplyAppearanceEventArgs(item));
            }
        }
    }
}
