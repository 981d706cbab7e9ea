/*
 * Wraps one Chilkat Zip object to build, open and extract archives and to write self-extracting
 * executables. The constructor unlocks the component and starts an empty archive, so files,
 * directories or other zips can be appended before CreateZip or CreateExeFile writes them out.
 * Most properties forward straight to the underlying object's settings, so a value set here
 * affects whichever write or extract call comes next. Single entries are exposed through
 * ZipEntryItem wrappers, with null returned when a lookup finds nothing.
 */
using System.Collections.Generic;
using System.Linq;

namespace QuabeRa.Proxies
{
    public class ZipItem
    {
        /// <summary>
        /// Every member acts on this single object, so settings and appended entries carry over
        /// from one call to the next.
        /// </summary>
        private Chilkat.Zip zip;

        public ZipItem()
        {
            zip = new Chilkat.Zip();
            // Unlocking is skipped when the component already reports itself unlocked.
            if (!zip.IsUnlocked())
                zip.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");

            zip.VerboseLogging = true;

            // Starts an empty archive named new.zip so appends work without opening a file first;
            // CreateZip later sets the real target name.
            zip.NewZip("new.zip");
        }

        public string AutoRunFile
        {
            get { return zip.AutoRun; }
            set { zip.AutoRun = value; }
        }

        public string DecryptionPassword
        {
            get { return zip.DecryptPassword; }
            set { zip.DecryptPassword = value; }
        }

        public string EncryptionPassword
        {
            get { return zip.EncryptPassword; }
            set { zip.EncryptPassword = value; }
        }

        public int EncryptionKey
        {
            get { return zip.Encryption; }
            set { zip.Encryption = value; }
        }
        public int EncryptionKeyLength
        {
            get { return zip.EncryptKeyLength; }
            set { zip.EncryptKeyLength = value; }
        }

        /// <summary>
        /// Write-only; a null or empty value is ignored, leaving any earlier password and the
        /// protection flag as they were.
        /// </summary>
        public string Password
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    zip.PasswordProtect = true;
                    zip.SetPassword(value);
                }
            }
        }

        public string ExeIcon
        {
            get { return zip.ExeIconFile; }
            set { zip.ExeIconFile = value; }
        }
        public bool ExeInterface
        {
            // Inverted mapping: true means the executable shows its interface, stored as
            // ExeNoInterface being false.
            get { return !zip.ExeNoInterface; }
            set { zip.ExeNoInterface = !value; }
        }
        public bool ExeShowProgress
        {
            get { return zip.ExeSilentProgress; }
            set { zip.ExeSilentProgress = value; }
        }
        public string ExeCaption
        {
            get { return zip.ExeUnzipCaption; }
            set { zip.ExeUnzipCaption = value; }
        }
        public string ExeTitle
        {
            get { return zip.ExeTitle; }
            set { zip.ExeTitle = value; }
        }

        public int FileCount
        {
            get { return zip.FileCount; }
        }

        public bool AddFile(string filePath)
        {
            return zip.AppendOneFileOrDir(filePath, false);
        }

        public ZipEntryItem GetFileItem(int index)
        {
            // Both lookups go through GetZipEntryItem so a missing entry yields null rather than a
            // wrapper around null.
            var entry = zip.GetEntryByIndex(index);
            return GetZipEntryItem(entry);
        }

        public ZipEntryItem GetFileItem(string fileName)
        {
            var entry = zip.GetEntryByName(fileName);
            return GetZipEntryItem(entry);
        }

        private ZipEntryItem GetZipEntryItem(Chilkat.ZipEntry item)
        {
            if (item != null)
                return new ZipEntryItem(item);
            return null;
        }

        public bool AddDirectory(string dir, bool recursive)
        {
            // AppendFromDir is the base directory the pattern is matched in, and it stays set on
            // the zip object for later appends.
            zip.AppendFromDir = dir;

            // The pattern "*" takes every file name; the overload below lets the caller narrow it.
            return zip.AppendFiles("*", recursive);
        }

        public bool AddDirectory(string dir, bool recursive, string pattern)
        {
            zip.AppendFromDir = dir;

            return zip.AppendFiles(pattern, recursive);
        }

        public bool AddZipFile(string zipPath)
        {
            return zip.AppendZip(zipPath);
        }

        public bool Unzip(string directory, bool replaceExisting)
        {
            // The overwrite flag stays on the zip object, so it also governs later extractions
            // that do not set it.
            zip.OverwriteExisting = replaceExisting;
            return zip.Extract(directory);
        }

        public bool UnzipMatchingPattern(string directory, string pattern, bool replaceExisting)
        {
            zip.OverwriteExisting = replaceExisting;
            // Reports false when zero files matched the pattern or the extraction failed (-1).
            return zip.UnzipMatching(directory, pattern, false) > 0;
        }

        public bool UnzipNewFiles(string directory)
        {
            // Does not touch OverwriteExisting, so whatever value an earlier Unzip call left is
            // still in effect.
            return zip.ExtractNewer(directory);
        }

        public bool HasPassword()
        {
            return zip.PasswordProtect;
        }

        public bool OpenZipFile(string zipFile)
        {
            return zip.OpenZip(zipFile);
        }

        public bool OpenZipFromWeb(string url)
        {
            return false;
        }

        public bool CreateExeFile(string fileName)
        {
            return zip.WriteExe(fileName);
        }

        public bool CreateZip(string fileName)
        {
            // The target path must be set first because WriteZip takes no argument and writes to
            // FileName.
            zip.FileName = fileName;
            return zip.WriteZip();
        }

        public void CloseZipFile()
        {
            zip.CloseZip();
        }

        public void SetFileExclusions(List<string> patterns)
        {
            // The patterns are copied into a Chilkat StringArray because SetExclusions takes that
            // type; an empty list passes an empty array, and a null list throws
            // NullReferenceException.
            Chilkat.StringArray stringArray = new Chilkat.StringArray();

            patterns.ForEach(c => {
                stringArray.Append(c);
            });

            zip.SetExclusions(stringArray);
        }

        public void SetDirectoryExclusions(List<string> patterns)
        {
            // Each directory pattern is registered through its own ExcludeDir call, in list order.
            patterns.ForEach(c => {
                zip.ExcludeDir(c);
            });
        }
    }

    public class ZipEntryItem
    {
        /// <summary>
        /// Wraps one archive entry; the FileName property and GetFileName return the same value.
        /// </summary>
        private Chilkat.ZipEntry entry;

        public ZipEntryItem(Chilkat.ZipEntry zipEntry)
        {
            entry = zipEntry;
        }

        public bool Extract(string directory)
        {
            return entry.ExtractInto(directory);
        }

        public string FileName
        {
            get { return entry.FileName; }
        }

        public string GetFileName()
        {
            return entry.FileName;
        }

        public bool IsDirectory()
        {
            return entry.IsDirectory;
        }
    }
}
