// Stand-in for Chilkat: walks the files and folders below a base folder, one entry at a time.
using System;
using System.Collections.Generic;
using System.IO;

namespace Chilkat
{
    public class DirTree : ComponentBase
    {
        private List<FileSystemInfo> entries = new List<FileSystemInfo>();
        private int position;

        public string BaseDir { get; set; }

        public bool Recurse { get; set; } = true;

        public bool DoneIterating
        {
            get { return position >= entries.Count; }
        }

        private FileSystemInfo CurrentEntry
        {
            get { return DoneIterating ? null : entries[position]; }
        }

        public string FullPath
        {
            get { return CurrentEntry == null ? null : CurrentEntry.FullName; }
        }

        public bool IsDirectory
        {
            get { return CurrentEntry is DirectoryInfo; }
        }

        public int FileSize32
        {
            get
            {
                FileInfo file = CurrentEntry as FileInfo;
                return file == null ? 0 : (int)Math.Min(file.Length, int.MaxValue);
            }
        }

        public bool BeginIterate()
        {
            entries = new List<FileSystemInfo>();
            position = 0;
            if (string.IsNullOrEmpty(BaseDir) || !Directory.Exists(BaseDir))
            {
                return Fail("Directory not found: " + BaseDir);
            }
            Collect(new DirectoryInfo(BaseDir));
            return true;
        }

        private void Collect(DirectoryInfo directory)
        {
            foreach (FileSystemInfo entry in directory.GetFileSystemInfos())
            {
                entries.Add(entry);
                if (Recurse && entry is DirectoryInfo)
                {
                    Collect((DirectoryInfo)entry);
                }
            }
        }

        public bool AdvancePosition()
        {
            if (DoneIterating)
            {
                return false;
            }
            position++;
            return !DoneIterating;
        }
    }
}
