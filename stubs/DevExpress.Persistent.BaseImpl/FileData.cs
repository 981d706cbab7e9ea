// Stand-in for DevExpress XAF's business class library: a file kept in the data file with its name.
using System.IO;
using DevExpress.Persistent.Base;
using DevExpress.Xpo;

namespace DevExpress.Persistent.BaseImpl
{
    public class FileData : BaseObject, IFileData
    {
        private string fileName = "";
        private byte[] content;

        public FileData(Session session) : base(session)
        {
        }

        public string FileName
        {
            get { return fileName; }
            set { SetPropertyValue(nameof(FileName), ref fileName, value); }
        }

        public byte[] Content
        {
            get { return content; }
            set { SetPropertyValue(nameof(Content), ref content, value); }
        }

        public int Size
        {
            get { return content == null ? 0 : content.Length; }
        }

        public void LoadFromStream(string fileName, Stream stream)
        {
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                Content = copy.ToArray();
            }
            FileName = fileName;
        }

        public void SaveToStream(Stream destination)
        {
            if (content != null)
            {
                destination.Write(content, 0, content.Length);
            }
        }

        public void Clear()
        {
            Content = null;
            FileName = "";
        }
    }
}
