using System.IO;
using QuabeRa.Core.Brirera.Configuration;
using QuabeRa.Installation;
using QuabeRa.Data;
using QuabeRa.Utils;
using QuabeRa.Utils.Events;
using QuabeRa.Utils.Extensions;
using Brander.Services;

namespace Brander.Builder
{
    /// <summary>
    /// Adds the brand's images and the ZenbeVo.brirera file to the installer, on top of the base
    /// installer files.
    /// </summary>
    public class BranderInstallationBuilder : InstallationBuilder
    {
        public BranderInstallationBuilder(InstallationDetail detail):base(detail)
        {
        }

        protected override void AddFiles()
        {
            // The base files are added first, and the brand files are appended after them.
            base.AddFiles();

            var imagesDir = Path.Combine(details.BuildPath, "images");

            // The images folder is optional. It is copied only when the build produced one.
            if (Directory.Exists(imagesDir))
            {
                AddFile(imagesDir + "\\*.*", "$TARGETDIR$\\images");
            }
            
            var filename = Path.Combine(details.BuildPath, "ZenbeVo.brirera");
            AddFile(filename, DesktopConfiguration.GetInstallUpgradeDirectory());
        }

    }
}
