// Stand-in for DevExpress WinForms: the look and feel of a control or of the application (Default): the skin
// name is a stored value; the painters draw previews in the chosen skin's colour.
using System;
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;

namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// A look and feel made with an owner falls back to Default's skin while its own is unset;
    /// Default then gives "DevExpress Style". Painter uses the system control colour for an
    /// unregistered skin.
    /// </summary>
    public class UserLookAndFeel
    {
        static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel(null);

        readonly UserLookAndFeel parent;
        string skinName;

        public UserLookAndFeel(object owner)
        {
            parent = owner == null ? null : defaultLookAndFeel;
        }

        public static UserLookAndFeel Default
        {
            get { return defaultLookAndFeel; }
        }

        /// <summary>
        /// The skin set here, else the application's (Default's) skin.
        /// </summary>
        public string SkinName
        {
            get
            {
                if (!string.IsNullOrEmpty(skinName) || parent == null)
                {
                    return skinName ?? "DevExpress Style";
                }
                return parent.SkinName;
            }
            set
            {
                if (skinName == value)
                {
                    return;
                }
                skinName = value;
                if (StyleChanged != null)
                {
                    StyleChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This flag is only stored and SkinName never reads it, unlike DevExpress, where true
        /// makes the control follow Default's skin.
        /// </summary>
        public bool UseDefaultLookAndFeel { get; set; }

        public event EventHandler StyleChanged;

        public void SetSkinStyle(string skinName)
        {
            UseDefaultLookAndFeel = false;
            SkinName = skinName;
        }

        public LookAndFeelPainters Painter
        {
            get
            {
                SkinContainer skin = SkinManager.Default.GetSkin(SkinName);
                return new LookAndFeelPainters(skin == null ? SystemColors.Control : skin.BaseColor);
            }
        }
    }

    public class LookAndFeelPainters
    {
        public LookAndFeelPainters(Color color)
        {
            GroupPanel = new ObjectPainter(ObjectPart.GroupPanel, color);
            Border = new ObjectPainter(ObjectPart.Border, color);
            Button = new ObjectPainter(ObjectPart.Button, color);
        }

        public ObjectPainter GroupPanel { get; private set; }

        public ObjectPainter Border { get; private set; }

        public ObjectPainter Button { get; private set; }
    }
}
