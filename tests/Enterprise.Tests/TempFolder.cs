using System;
using System.IO;

namespace Enterprise.Tests
{
    /// <summary>
    /// A folder of its own for one test, deleted with everything in it afterwards
    /// </summary>
    public sealed class TempFolder : IDisposable
    {
        public TempFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "enterprise-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string Path { get; private set; }

        /// <summary>Writes a file below the folder, creating its folders, and returns its path.</summary>
        public string File(string name, string content = "")
        {
            string path = System.IO.Path.Combine(Path, name);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Deletes the folder; a file a stopping background thread still writes is waited for a while.</summary>
        public void Dispose()
        {
            for (int attempt = 1; Directory.Exists(Path); attempt++)
            {
                try
                {
                    Directory.Delete(Path, true);
                }
                catch (IOException) when (attempt < 50)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
    }
}
