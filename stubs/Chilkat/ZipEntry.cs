// Stand-in for Chilkat: one entry of a Zip, a file to be added or one held in an archive on disk.
using System;
using System.IO;

namespace Chilkat
{
    public class ZipEntry : ComponentBase
    {
        private readonly Zip zip;

        internal ZipEntry(Zip owner, string fileName, bool isDirectory, DateTime lastModified)
        {
            zip = owner;
            FileName = fileName;
            IsDirectory = isDirectory;
            LastModified = lastModified;
        }

        public string FileName { get; private set; }

        public bool IsDirectory { get; private set; }

        internal DateTime LastModified { get; private set; }

        /// <summary>The local file the entry is added from, or null for an entry of an archive.</summary>
        internal string SourcePath { get; set; }

        /// <summary>The archive the entry is read from, with the entry's name in it.</summary>
        internal string ArchivePath { get; set; }

        internal string ArchiveName { get; set; }

        /// <summary>Extracts the entry into the folder by its file name alone, without its path.</summary>
        public bool ExtractInto(string directory)
        {
            if (IsDirectory)
            {
                return Try(() => Directory.CreateDirectory(directory));
            }
            bool success = zip.ExtractEntry(this, Path.Combine(directory, Path.GetFileName(FileName)), zip.OverwriteExisting);
            LastErrorText = zip.LastErrorText;
            return success;
        }
    }
}
