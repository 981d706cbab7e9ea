// Stand-in for DevExpress WinForms: the list of registered skins (the standard ones, and the bonus ones once
// registered); the form-skin switches are stored values.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Skins
{
    /// <summary>
    /// Default is built once with a fixed standard list. RegisterSkins appends more and skips names
    /// already present, so each name appears once and GetSkin gives null for an unknown name.
    /// </summary>
    public class SkinManager
    {
        static readonly SkinManager defaultManager = new SkinManager();

        readonly List<SkinContainer> skins = new List<SkinContainer>();

        SkinManager()
        {
            RegisterSkins(
                "DevExpress Style|#F0F0F0", "DevExpress Dark Style|#5A5A5A", "Office 2016 Colorful|#2B579A",
                "Office 2016 Dark|#444444", "Office 2013|#FFFFFF", "Office 2010 Blue|#C5D8EE",
                "Office 2010 Black|#6E6E6E", "Office 2010 Silver|#DCE1E8", "Visual Studio 2013 Blue|#3E5B91",
                "Visual Studio 2013 Dark|#2D2D30", "Visual Studio 2013 Light|#EEEEF2", "Seven Classic|#B9D1EA",
                "VS2010|#3B4F81");
        }

        public static SkinManager Default
        {
            get { return defaultManager; }
        }

        public IEnumerable<SkinContainer> Skins
        {
            get { return skins; }
        }

        public static bool AllowFormSkins { get; private set; }

        public static bool AllowMdiFormSkins { get; private set; }

        public static void EnableFormSkins()
        {
            AllowFormSkins = true;
        }

        public static void EnableMdiFormSkins()
        {
            AllowMdiFormSkins = true;
        }

        public static void EnableFormSkinsIfNotVista()
        {
            AllowFormSkins = true;
        }

        public SkinContainer GetSkin(string skinName)
        {
            return skins.Find(s => s.SkinName == skinName);
        }

        /// <summary>
        /// Adds skins given as "Name|#RRGGBB"; a name already registered is kept once.
        /// </summary>
        internal void RegisterSkins(params string[] skinsWithColors)
        {
            foreach (string entry in skinsWithColors)
            {
                string[] parts = entry.Split('|');
                if (GetSkin(parts[0]) == null)
                {
                    skins.Add(new SkinContainer(parts[0], ColorTranslator.FromHtml(parts[1])));
                }
            }
        }
    }
}
