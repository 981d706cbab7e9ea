// Stand-in for DevExpress WinForms: registers the bonus skins with the skin manager.
using DevExpress.Skins;

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register()
        {
            // Each entry here gives only a skin name and one colour, whereas DevExpress bonus
            // skins are full skin definitions with their own images.
            SkinManager.Default.RegisterSkins(
                "Black|#3C3C3C", "Blue|#A9C4F5", "Caramel|#E8D3B5", "Coffee|#C9B594", "Dark Side|#2E2E2E",
                "Darkroom|#3A3A3A", "Foggy|#E2E6EC", "Glass Oceans|#8CC0E0", "High Contrast|#000000",
                "iMaginary|#E6E8EE", "Lilian|#D9D4E8", "Liquid Sky|#9DC3E6", "London Liquid Sky|#8DB3D6",
                "McSkin|#D4D4D4", "Metropolis|#FFFFFF", "Metropolis Dark|#333333", "Money Twins|#C4D6EA",
                "Office 2007 Black|#4A4A4A", "Office 2007 Blue|#BFDBFF", "Office 2007 Green|#C9E3C0",
                "Office 2007 Pink|#F3C7D7", "Office 2007 Silver|#D5DAE0", "Pumpkin|#F0A030", "Seven|#B4CCE6",
                "Sharp|#5C5C5C", "Sharp Plus|#6A6A6A", "Springtime|#CDE6B0", "Stardust|#9B9B9B",
                "Summer 2008|#F6E6A8", "The Asphalt World|#7A7A7A", "Valentine|#F1B2C2", "Whiteprint|#FAFAFA",
                "Xmas 2008 Blue|#7DA7D9", "Blueprint|#2E5C8A");
        }
    }
}
