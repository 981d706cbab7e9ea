// Stand-in for DevExpress XAF: a file stored in a business object, and the helper that fills one.
using System.IO;

namespace DevExpress.Persistent.Base
{
    public interface IFileData
    {
        string FileName { get; set; }

        int Size { get; }

        void LoadFromStream(string fileName, Stream stream);

        void SaveToStream(Stream destination);

        void Clear();
    }

    public static class FileDataHelper
    {
        public static bool IsFileDataEmpty(IFileData fileData)
        {
            return fileData == null || string.IsNullOrEmpty(fileData.FileName);
        }

        public static void LoadFromStream(IFileData fileData, string fileName, Stream stream, string fullName)
        {
            fileData.LoadFromStream(fileName, stream);
        }
    }
}
