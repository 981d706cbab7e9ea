/*
 * Clears the base splash screen's controls and shows the brand's splash image as a stretched
 * background, with the client area sized to the image.
 */
using System.Windows.Forms;
using Brander.Services;

namespace Brander
{
    /// <summary>
    /// Brander's splash screen: the brand's splash image
    /// </summary>
    public class SplashScreen : DevExpress.XtraSplashScreen.SplashScreen
    {
        public SplashScreen()
        {
            Controls.Clear();
            ClientSize = BrandingService.Instance.SplashImage.Size;
            BackgroundImage = BrandingService.Instance.SplashImage;
            BackgroundImageLayout = ImageLayout.Stretch;
        }
    }
}
