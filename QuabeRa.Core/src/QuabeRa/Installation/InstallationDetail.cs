using System.Collections.Generic;

namespace QuabeRa.Installation
{
    /// <summary>
    /// What a setup installs: the program's facts and its files, each with the folder it goes to
    /// </summary>
    public class InstallationDetail
    {
        /// <summary>The folder a file goes to when none is given.</summary>
        public const string TargetDirectory = "$TARGETDIR$";

        private readonly List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();

        public string DllPath { get; set; }

        public string BuildPath { get; set; }

        public string Title { get; set; }

        public string Version { get; set; }

        public string IconPath { get; set; }

        public string InstallId { get; set; }

        public bool DesktopShortcut { get; set; }

        public bool QuicklaunchShortcut { get; set; }

        public string ExeName { get; set; }

        /// <summary>
        /// The files, as source path or pattern and target folder
        /// </summary>
        public IList<KeyValuePair<string, string>> Files
        {
            get { return files; }
        }

        public void AddFile(string source)
        {
            AddFile(source, TargetDirectory);
        }

        public void AddFile(string source, string targetDirectory)
        {
            files.Add(new KeyValuePair<string, string>(source, targetDirectory));
        }
    }
}
