using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Xml.Linq;
using DevExpress.XtraEditors;

namespace QuabeRa.Installation
{
    /// <summary>
    /// Builds the setup of a program from its installation detail: the files it lists are gathered
    /// under the build folder's Setup folder, each in the folder of its target ($TARGETDIR$ becomes
    /// TARGETDIR, $LOCALDATA$ becomes LOCALDATA), with setup.xml describing the program, and packed
    /// into one zip file in the build folder
    /// </summary>
    public class InstallationBuilder
    {
        protected InstallationDetail details;

        public InstallationBuilder(InstallationDetail detail)
        {
            details = detail;
        }

        [DllImport("libc")]
        private static extern uint geteuid();

        /// <summary>
        /// Whether the process runs with the administrator role (root on Unix)
        /// </summary>
        public static bool CheckAdminRole()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return geteuid() == 0;
            }
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Adds the files of the setup beyond those of the installation detail
        /// </summary>
        protected virtual void AddFiles()
        {
        }

        protected void AddFile(string source, string targetDirectory)
        {
            details.AddFile(source, targetDirectory);
        }

        /// <summary>
        /// Builds the setup in the detail's build folder. Listed files that are not found are left
        /// out and named when the build ends.
        /// </summary>
        /// <param name="silent">true to build without showing the result</param>
        /// <returns>the setup file</returns>
        public string BuildSoftware(bool silent)
        {
            AddFiles();
            string setupPath = Path.Combine(details.BuildPath, "Setup");
            var missing = new List<string>();
            foreach (var file in details.Files)
            {
                string source = ToLocalPath(file.Key);
                string[] sources = Path.GetFileName(source).IndexOf('*') < 0 ? new[] { source }
                    : Directory.Exists(Path.GetDirectoryName(source)) ? Directory.GetFiles(Path.GetDirectoryName(source), Path.GetFileName(source)) : new string[0];
                if (sources.Length == 0 || !File.Exists(sources[0]))
                {
                    missing.Add(source);
                    continue;
                }
                string target = Path.Combine(setupPath, ToLocalPath(file.Value.Replace("$", "")));
                Directory.CreateDirectory(target);
                foreach (string path in sources)
                {
                    File.Copy(path, Path.Combine(target, Path.GetFileName(path)), true);
                }
            }
            if (File.Exists(details.IconPath))
            {
                File.Copy(details.IconPath, Path.Combine(setupPath, "setup" + Path.GetExtension(details.IconPath)), true);
            }
            new XElement("Setup", new XElement("Title", details.Title), new XElement("Version", details.Version), new XElement("InstallId", details.InstallId),
                new XElement("ExeName", details.ExeName), new XElement("DesktopShortcut", details.DesktopShortcut), new XElement("QuicklaunchShortcut", details.QuicklaunchShortcut))
                .Save(Path.Combine(setupPath, "setup.xml"));

            string setupFile = Path.Combine(details.BuildPath, details.Title + " Setup.zip");
            File.Delete(setupFile);
            ZipFile.CreateFromDirectory(setupPath, setupFile);
            if (!silent)
            {
                XtraMessageBox.Show("The setup was built: " + setupFile + (missing.Count == 0 ? "" : "\n\nNot found, left out:\n" + string.Join("\n", missing)), "Build Setup");
            }
            return setupFile;
        }

        private static string ToLocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
