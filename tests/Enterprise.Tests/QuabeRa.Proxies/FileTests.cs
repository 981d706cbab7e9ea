/*
 * Runs FileItem through file handling in a temporary folder: size, appending, reading, copying
 * with and without overwrite, renaming and deleting. It also writes and reads text in chosen
 * encodings, raw bytes and base64. Files that do not exist give -1 for size and null for data and
 * encoding.
 */
using System.IO;
using System.Text;
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    public class FileTests
    {
        [Fact]
        public void FileItemCopiesRenamesAppendsAndDeletes()
        {
            using (TempFolder folder = new TempFolder())
            {
                string path = folder.File("note.txt", "hello");
                using (FileItem file = new FileItem(path))
                {
                    Assert.Equal(5, file.FileSize());
                    // Appending needs OpenForAppend first and FileClose afterwards before
                    // ReadTextFile sees the whole text of 5 + 6 = 11 characters.
                    Assert.True(file.OpenForAppend());
                    Assert.True(file.AppendText(" world", "utf-8"));
                    file.FileClose();
                    Assert.Equal("hello world", file.ReadTextFile());

                    string copy = Path.Combine(folder.Path, "copy.txt");
                    // Copying onto an existing file fails without the overwrite flag and succeeds
                    // with it.
                    Assert.True(file.FileCopy(copy, false));
                    Assert.False(file.FileCopy(copy, false));
                    Assert.True(file.FileCopy(copy, true));
                    // Rename takes a bare name and keeps the file in its folder.
                    Assert.True(file.FileRename("renamed.txt"));
                    Assert.True(File.Exists(Path.Combine(folder.Path, "renamed.txt")));
                }
                using (FileItem copy = new FileItem(Path.Combine(folder.Path, "copy.txt")))
                {
                    Assert.True(copy.FileDelete());
                    Assert.False(FileItem.FileExists(copy.FilePath));
                    Assert.Equal(-1, copy.FileSize());
                }
            }
        }

        [Fact]
        public void FileItemWritesAndReadsTextBytesAndBase64()
        {
            using (TempFolder folder = new TempFolder())
            {
                string path = Path.Combine(folder.Path, "text.txt");
                Assert.True(FileItem.WriteFile(path, "Grüße, Zoë — ½"));
                // WriteFile with no encoding writes UTF-8 with its three-byte byte-order mark,
                // which GetFileEncoding then reports.
                Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, new[] { File.ReadAllBytes(path)[0], File.ReadAllBytes(path)[1], File.ReadAllBytes(path)[2] });
                Assert.Equal(Encoding.UTF8.WebName, FileItem.GetFileEncoding(path).WebName);
                Assert.Equal("Grüße, Zoë — ½", new FileItem(path).ReadTextFile());

                string latin = Path.Combine(folder.Path, "latin.txt");
                // The text is written as UTF-16, yet it reads back as café when utf-8 is
                // requested. The test expects the written byte-order mark to win over the
                // requested encoding, both for the item and for GetStringFromBytes.
                Assert.True(FileItem.WriteFile(latin, "café", "utf-16"));
                Assert.Equal("café", new FileItem(latin).ReadTextFile("utf-8"));
                Assert.Equal("café", FileItem.GetStringFromBytes(FileItem.GetFileData(latin), "utf-8"));

                string binary = Path.Combine(folder.Path, "data.bin");
                Assert.True(FileItem.WriteFile(binary, new byte[] { 1, 2, 255 }));
                Assert.Equal(new byte[] { 1, 2, 255 }, FileItem.GetFileData(binary));
                // Every 3 bytes encode as 4 base64 characters, so the three bytes give exactly
                // four characters with no padding.
                Assert.Equal("AQL/", new FileItem(binary).ReadBinaryToString("base64"));
                Assert.Null(FileItem.GetFileData(Path.Combine(folder.Path, "missing.bin")));
                Assert.Null(FileItem.GetFileEncoding(Path.Combine(folder.Path, "missing.bin")));
            }
        }
    }
}
