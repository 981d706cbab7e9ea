/*
 * Tests DirectoryItem and DirectorySearchItem on a temporary tree. The checks cover recursive
 * listing, pattern filtering, and the difference between deleting an empty folder and deleting one
 * with contents. They also cover a hand-driven walk that reports folders and files in turn.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    public class DirectoryTests
    {
        [Fact]
        public void DirectoryItemListsRecursivelyAndDeletes()
        {
            using (TempFolder folder = new TempFolder())
            {
                DirectoryItem dir = DirectoryItem.DirectoryCreate(Path.Combine(folder.Path, "root"));
                Assert.True(DirectoryItem.DirectoryExists(dir.Path));
                // folder.File creates the nested sub folder as needed, so root holds one file at
                // top level and two in sub.
                folder.File("root/a.txt");
                folder.File("root/sub/b.txt");
                folder.File("root/sub/c.log");

                Assert.Equal(new[] { "a.txt", "b.txt", "c.log" }, dir.GetAllFiles().Select(Path.GetFileName).OrderBy(n => n));
                // The *.txt pattern counts both a.txt and sub/b.txt, so the search reaches into
                // sub.
                Assert.Equal(2, dir.GetFileItems("*.txt").Count);
                // DirectoryDelete returns false on a non-empty folder. DeleteDirFiles removes the
                // files, the sub folder and root itself.
                Assert.False(dir.DirectoryDelete());
                Assert.True(dir.DeleteDirFiles());
                Assert.False(Directory.Exists(Path.Combine(folder.Path, "root")));

                DirectoryItem empty = DirectoryItem.DirectoryCreate(Path.Combine(folder.Path, "empty"));
                Assert.True(empty.DirectoryDelete());
                // After a successful delete, the item's Path is cleared to an empty string.
                Assert.Equal(string.Empty, empty.Path);
            }
        }

        [Fact]
        public void DirectorySearchItemWalksTheTree()
        {
            using (TempFolder folder = new TempFolder())
            {
                folder.File("top.txt", "12345");
                folder.File("sub/deep.txt", "12");
                List<string> files = new List<string>();
                List<string> dirs = new List<string>();
                using (DirectorySearchItem search = new DirectorySearchItem { StartingDirectory = folder.Path, RecursiveSearch = true })
                {
                    // Each step checks Finished, uses IsDirectory to choose the accessor, then
                    // calls Next. A folder entry has no file.
                    Assert.True(search.StartSearch());
                    while (!search.Finished())
                    {
                        if (search.IsDirectory())
                        {
                            dirs.Add(search.GetDirectory().Path);
                            Assert.Null(search.GetFile());
                        }
                        else
                        {
                            files.Add(search.GetFile().FileName + ":" + search.FileSize());
                        }
                        search.Next();
                    }
                    // Next past the end returns false, and a start folder that does not exist
                    // makes StartSearch fail.
                    Assert.False(search.Next());
                    search.StartingDirectory = Path.Combine(folder.Path, "missing");
                    Assert.False(search.StartSearch());
                }
                // Sorting makes the check independent of walk order. Sizes are byte counts: 5 for
                // "12345" and 2 for "12".
                Assert.Equal(new[] { "deep.txt:2", "top.txt:5" }, files.OrderBy(f => f));
                // Only sub is reported as a folder, so the start folder itself is not an entry.
                Assert.Equal(new[] { Path.Combine(folder.Path, "sub") }, dirs);
            }
        }
    }
}
