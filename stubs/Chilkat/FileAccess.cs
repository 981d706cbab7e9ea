// Stand-in for Chilkat: file and directory operations over System.IO, with one open file for appending.
using System;
using System.IO;
using System.Text;

namespace Chilkat
{
    public class FileAccess : ComponentBase
    {
        private FileStream stream;

        public string FileOpenErrorMsg { get; private set; } = string.Empty;

        #region Open and close

        public bool OpenForRead(string path)
        {
            return Open(path, FileMode.Open, System.IO.FileAccess.Read);
        }

        public bool OpenForWrite(string path)
        {
            return Open(path, FileMode.Create, System.IO.FileAccess.Write);
        }

        public bool OpenForReadWrite(string path)
        {
            return Open(path, FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
        }

        public bool OpenForAppend(string path)
        {
            return Open(path, FileMode.Append, System.IO.FileAccess.Write);
        }

        private bool Open(string path, FileMode mode, System.IO.FileAccess access)
        {
            FileClose();
            try
            {
                stream = new FileStream(path, mode, access, FileShare.ReadWrite);
                FileOpenErrorMsg = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                FileOpenErrorMsg = ex.Message;
                return Fail(ex.Message);
            }
        }

        public void FileClose()
        {
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
        }

        public bool AppendAnsi(string text)
        {
            return AppendText(text, "ansi");
        }

        public bool AppendText(string text, string charset)
        {
            if (stream == null || !stream.CanWrite)
            {
                return Fail("No file is open for writing.");
            }
            return Try(() =>
            {
                byte[] data = GetEncoding(charset).GetBytes(text);
                stream.Write(data, 0, data.Length);
                stream.Flush();
            });
        }

        #endregion

        #region Whole files

        public byte[] ReadEntireFile(string path)
        {
            byte[] data = null;
            Try(() => data = File.ReadAllBytes(path));
            return data;
        }

        public string ReadEntireTextFile(string path, string charset)
        {
            string text = null;
            Try(() =>
            {
                // A byte order mark in the file decides over the given charset.
                using (StreamReader reader = new StreamReader(path, GetEncoding(charset), true))
                {
                    text = reader.ReadToEnd();
                }
            });
            return text;
        }

        public string ReadBinaryToEncoded(string path, string encoding)
        {
            byte[] data = ReadEntireFile(path);
            if (data == null)
            {
                return null;
            }
            if (string.Equals(encoding, "hex", StringComparison.OrdinalIgnoreCase))
            {
                return BitConverter.ToString(data).Replace("-", string.Empty);
            }
            if (string.Equals(encoding, "base64", StringComparison.OrdinalIgnoreCase))
            {
                return Convert.ToBase64String(data);
            }
            // This stub handles only hex and base64 and answers null for any other name. The
            // library's encoding argument also takes names such as base32, qp and url.
            Fail("Unsupported encoding: " + encoding);
            return null;
        }

        public bool WriteEntireFile(string path, byte[] data)
        {
            return Try(() => File.WriteAllBytes(path, data));
        }

        public bool WriteEntireTextFile(string path, string text, string charset, bool includePreamble)
        {
            return Try(() =>
            {
                Encoding encoding = GetEncoding(charset);
                byte[] preamble = includePreamble ? encoding.GetPreamble() : new byte[0];
                byte[] body = encoding.GetBytes(text);
                using (FileStream file = File.Create(path))
                {
                    file.Write(preamble, 0, preamble.Length);
                    file.Write(body, 0, body.Length);
                }
            });
        }

        private static Encoding GetEncoding(string charset)
        {
            if (string.IsNullOrEmpty(charset) || string.Equals(charset, "ansi", StringComparison.OrdinalIgnoreCase))
            {
                return Encoding.Default;
            }
            return Encoding.GetEncoding(charset);
        }

        #endregion

        #region File operations

        public bool FileCopy(string existingPath, string newPath, bool failIfExists)
        {
            return Try(() => File.Copy(existingPath, newPath, !failIfExists));
        }

        public bool FileDelete(string path)
        {
            if (!File.Exists(path))
            {
                return Fail("File not found: " + path);
            }
            return Try(() => File.Delete(path));
        }

        public bool FileRename(string existingPath, string newPath)
        {
            // A bare name renames the file in its own folder.
            if (Path.GetFileName(newPath) == newPath)
            {
                newPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(existingPath)), newPath);
            }
            return Try(() => File.Move(existingPath, newPath));
        }

        public int FileSize(string path)
        {
            if (!File.Exists(path))
            {
                Fail("File not found: " + path);
                return -1;
            }
            return (int)Math.Min(new FileInfo(path).Length, int.MaxValue);
        }

        #endregion

        #region Directories

        public bool DirCreate(string path)
        {
            return Try(() => Directory.CreateDirectory(path));
        }

        public bool TreeDelete(string path)
        {
            if (!Directory.Exists(path))
            {
                return Fail("Directory not found: " + path);
            }
            return Try(() => Directory.Delete(path, true));
        }

        #endregion

        public override void Dispose()
        {
            FileClose();
        }
    }
}
