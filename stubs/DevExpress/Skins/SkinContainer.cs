// Stand-in for DevExpress WinForms: a registered skin: its name and the base colour its previews are drawn in.
using System.Drawing;

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string skinName, Color baseColor)
        {
            SkinName = skinName;
            BaseColor = baseColor;
        }

        public string SkinName { get; private set; }

        public Color BaseColor { get; private set; }
    }
}
