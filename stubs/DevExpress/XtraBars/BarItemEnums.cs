// Stand-in for DevExpress WinForms: when a bar item shows, and how a link paints it.
namespace DevExpress.XtraBars
{
    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing,
        OnlyInRuntime
    }

    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionInMenu,
        CaptionGlyph
    }

    public enum BarLinkUserDefines
    {
        None,
        Caption,
        Glyph,
        PaintStyle,
        Width
    }
}
