// Stand-in for DevExpress XAF conditional appearance: the item whose appearance was applied.
using System;

namespace DevExpress.ExpressApp.ConditionalAppearance
{
    public class ApplyAppearanceEventArgs : EventArgs
    {
        public ApplyAppearanceEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; private set; }
    }
}
