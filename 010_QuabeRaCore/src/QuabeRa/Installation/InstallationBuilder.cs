using System;
using System.Security.Principal;

namespace QuabeRa.Installation
{
    /// <summary>
    /// Builds the setup of a program from its installation detail
    /// </summary>
    public class InstallationBuilder
    {
        protected InstallationDetail details;

        public InstallationBuilder(InstallationDetail detail)
        {
            details = detail;
        }

        /// <summary>
        /// Whether the process runs with the administrator role
        /// </summary>
        public static bool CheckAdminRole()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return Environment.UserName == "root";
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
        /// Builds the setup in the detail's build folder
        /// </summary>
        /// <param name="silent">true to build without showing progress</param>
        public void BuildSoftware(bool silent)
        {
            AddFiles();
            throw new NotSupportedException("Building a setup is not part of this build yet.");
        }
    }
}
