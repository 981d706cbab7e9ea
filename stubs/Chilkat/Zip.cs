// Stand-in for Chilkat: a zip archive built in memory and written, opened, extracted through SharpZipLib,
// with ZipCrypto passwords and AES encryption.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace Chilkat
{
    public class Zip : ComponentBase
    {
        private readonly List<ZipEntry> entries = new List<ZipEntry>();
        private readonly List<string> exclusions = new List<string>();
        private readonly List<string> excludedDirs = new List<string>();
        private string password;

        #region Settings

        public string FileName { get; set; }

        public string AppendFromDir { get; set; }

        public bool OverwriteExisting { get; set; }

        public bool PasswordProtect { get; set; }

        public string DecryptPassword { get; set; }

        public string EncryptPassword { get; set; }

        /// <summary>0 for none; any other value encrypts with AES using EncryptPassword.</summary>
        public int Encryption { get; set; }

        public int EncryptKeyLength { get; set; } = 128;

        public string AutoRun { get; set; }

        public string ExeIconFile { get; set; }

        public bool ExeNoInterface { get; set; }

        public bool ExeSilentProgress { get; set; }

        public string ExeUnzipCaption { get; set; }

        public string ExeTitle { get; set; }

        public void SetPassword(string value)
        {
            password = value;
        }

        public void SetExclusions(StringArray patterns)
        {
            exclusions.Clear();
            exclusions.AddRange(patterns.Items);
        }

        public void ExcludeDir(string name)
        {
            excludedDirs.Add(name);
        }

        #endregion

        #region Entries

        public int FileCount
        {
            get { return entries.Count(e => !e.IsDirectory); }
        }

        public ZipEntry GetEntryByIndex(int index)
        {
            return index >= 0 && index < entries.Count ? entries[index] : null;
        }

        public ZipEntry GetEntryByName(string name)
        {
            return entries.FirstOrDefault(e => e.FileName == name);
        }

        public bool NewZip(string fileName)
        {
            entries.Clear();
            FileName = fileName;
            return true;
        }

        public void CloseZip()
        {
            entries.Clear();
        }

        public bool AppendOneFileOrDir(string path, bool saveExtraPath)
        {
            string name = saveExtraPath ? path.TrimStart('/', '\\') : Path.GetFileName(path.TrimEnd('/', '\\'));
            if (File.Exists(path))
            {
                AddFile(path, name);
                return true;
            }
            if (Directory.Exists(path))
            {
                AddDirectory(path, name, "*", true);
                return true;
            }
            return Fail("File not found: " + path);
        }

        public bool AppendFiles(string pattern, bool recurse)
        {
            if (string.IsNullOrEmpty(AppendFromDir) || !Directory.Exists(AppendFromDir))
            {
                return Fail("Directory not found: " + AppendFromDir);
            }
            AddDirectory(AppendFromDir, string.Empty, pattern, recurse);
            return true;
        }

        private void AddDirectory(string directory, string name, string pattern, bool recurse)
        {
            string prefix = name.Length == 0 ? string.Empty : name + "/";
            if (name.Length > 0)
            {
                entries.Add(new ZipEntry(this, prefix, true, Directory.GetLastWriteTime(directory)));
            }
            foreach (string file in Directory.GetFiles(directory).OrderBy(f => f))
            {
                string fileName = Path.GetFileName(file);
                if (Wildcard.IsMatch(fileName, pattern, false) && !exclusions.Any(x => Wildcard.IsMatch(fileName, x, false)))
                {
                    AddFile(file, prefix + fileName);
                }
            }
            if (!recurse)
            {
                return;
            }
            foreach (string sub in Directory.GetDirectories(directory).OrderBy(d => d))
            {
                string subName = Path.GetFileName(sub);
                if (!excludedDirs.Any(x => Wildcard.IsMatch(subName, x, false)))
                {
                    AddDirectory(sub, prefix + subName, pattern, true);
                }
            }
        }

        private void AddFile(string path, string name)
        {
            entries.RemoveAll(e => e.FileName == name);
            entries.Add(new ZipEntry(this, name, false, File.GetLastWriteTime(path)) { SourcePath = path });
        }

        #endregion

        #region Archives

        public bool OpenZip(string path)
        {
            entries.Clear();
            FileName = path;
            return AppendZip(path);
        }

        public bool AppendZip(string path)
        {
            if (!File.Exists(path))
            {
                return Fail("File not found: " + path);
            }
            return Try(() =>
            {
                using (ZipFile archive = new ZipFile(path))
                {
                    foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry item in archive)
                    {
                        entries.Add(new ZipEntry(this, item.Name, item.IsDirectory, item.DateTime) { ArchivePath = Path.GetFullPath(path), ArchiveName = item.Name });
                        PasswordProtect |= item.IsCrypted;
                    }
                }
            });
        }

        public bool WriteZip()
        {
            if (string.IsNullOrEmpty(FileName))
            {
                return Fail("No zip file name is set.");
            }
            string temp = FileName + ".tmp";
            bool success = Try(() =>
            {
                using (ZipOutputStream output = new ZipOutputStream(File.Create(temp)))
                {
                    // Chilkat tells encryption methods apart by the value of Encryption. This stub
                    // treats any nonzero value as AES when EncryptPassword is set. Without an
                    // EncryptPassword it falls back to the ZipCrypto password from SetPassword,
                    // and only when PasswordProtect is on.
                    bool aes = Encryption != 0 && !string.IsNullOrEmpty(EncryptPassword);
                    output.Password = aes ? EncryptPassword : PasswordProtect ? password : null;
                    foreach (ZipEntry entry in entries)
                    {
                        ICSharpCode.SharpZipLib.Zip.ZipEntry item = new ICSharpCode.SharpZipLib.Zip.ZipEntry(entry.FileName) { DateTime = entry.LastModified };
                        if (aes)
                        {
                            item.AESKeySize = EncryptKeyLength;
                        }
                        output.PutNextEntry(item);
                        if (!entry.IsDirectory)
                        {
                            ReadEntry(entry, stream => stream.CopyTo(output));
                        }
                        output.CloseEntry();
                    }
                }
            });
            if (!success)
            {
                File.Delete(temp);
                return false;
            }
            File.Delete(FileName);
            File.Move(temp, FileName);
            return true;
        }

        /// <summary>
        /// This stub always fails here, whereas Chilkat's WriteExe writes a self-extracting
        /// executable. AutoRun and the Exe settings (ExeIconFile, ExeNoInterface,
        /// ExeSilentProgress, ExeUnzipCaption, ExeTitle) are kept, but nothing in this class reads
        /// them.
        /// </summary>
        public bool WriteExe(string fileName)
        {
            return Fail("Self-extracting executables are not supported.");
        }

        #endregion

        #region Extraction

        public bool Extract(string directory)
        {
            return entries.Aggregate(true, (ok, e) => ExtractEntry(e, Path.Combine(directory, e.FileName), OverwriteExisting) && ok);
        }

        public int UnzipMatching(string directory, string pattern, bool verbose)
        {
            int count = 0;
            foreach (ZipEntry entry in entries.Where(e => !e.IsDirectory && Wildcard.IsMatch(e.FileName, pattern, false)))
            {
                if (!ExtractEntry(entry, Path.Combine(directory, entry.FileName), OverwriteExisting))
                {
                    return -1;
                }
                count++;
            }
            return count;
        }

        public bool ExtractNewer(string directory)
        {
            return entries.Where(e => IsNewer(e, Path.Combine(directory, e.FileName)))
                .Aggregate(true, (ok, e) => ExtractEntry(e, Path.Combine(directory, e.FileName), true) && ok);
        }

        private static bool IsNewer(ZipEntry entry, string target)
        {
            return entry.IsDirectory ? !Directory.Exists(target) : !File.Exists(target) || File.GetLastWriteTime(target) < entry.LastModified;
        }

        internal bool ExtractEntry(ZipEntry entry, string target, bool overwrite)
        {
            if (entry.IsDirectory)
            {
                return Try(() => Directory.CreateDirectory(target));
            }
            if (File.Exists(target) && !overwrite)
            {
                return true;
            }
            return Try(() =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
                ReadEntry(entry, stream =>
                {
                    using (FileStream file = File.Create(target))
                    {
                        stream.CopyTo(file);
                    }
                });
                File.SetLastWriteTime(target, entry.LastModified);
            });
        }

        private void ReadEntry(ZipEntry entry, Action<Stream> read)
        {
            if (entry.SourcePath != null)
            {
                using (FileStream file = File.OpenRead(entry.SourcePath))
                {
                    read(file);
                }
                return;
            }
            using (ZipFile archive = new ZipFile(entry.ArchivePath))
            {
                archive.Password = !string.IsNullOrEmpty(DecryptPassword) ? DecryptPassword : password ?? EncryptPassword;
                using (Stream stream = archive.GetInputStream(archive.GetEntry(entry.ArchiveName)))
                {
                    read(stream);
                }
            }
        }

        #endregion
    }
}
