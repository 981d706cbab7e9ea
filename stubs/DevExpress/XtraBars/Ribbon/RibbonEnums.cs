// Stand-in for DevExpress WinForms: ribbon display options; the paint style and toolbar place are stored values,
// the item style chooses large (image above text) or small buttons.
using System;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles
    {
        Default = 0,
        Large = 1,
        SmallWithText = 2,
        SmallWithoutText = 4,
        All = Large | SmallWithText | SmallWithoutText
    }

    public enum RibbonControlStyle
    {
        Default,
        Office2007,
        Office2010,
        Office2013,
        TabletOffice,
        OfficeUniversal,
        Office2019
    }

    public enum RibbonQuickAccessToolbarLocation
    {
        Default,
        Above,
        Below,
        Hidden
    }
}
