/*
 * Builds zip archives from a temporary file tree using file and directory exclusions. It then
 * reopens them to check lookup by name and by index, and several ways of extracting: everything,
 * by pattern, only newer files, and one entry without its folders. A theory runs the same password
 * round trip for two kinds of protection. A last test checks that missing paths give false rather
 * than exceptions.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    public class ZipTests
    {
        /// <summary>
        /// The tree holds a.txt, b.log, sub/c.txt and skip/d.txt; the returned path is the src root
        /// they sit under.
        /// </summary>
        private static string MakeSource(TempFolder folder)
        {
            folder.File("src/a.txt", "alpha");
            folder.File("src/b.log", "beta");
            folder.File("src/sub/c.txt", "gamma");
            folder.File("src/skip/d.txt", "delta");
            return Path.Combine(folder.Path, "src");
        }

        [Fact]
        public void ZipItemCreatesWithExclusionsAndExtracts()
        {
            using (TempFolder folder = new TempFolder())
            {
                string source = MakeSource(folder);
                string archive = Path.Combine(folder.Path, "out.zip");
                ZipItem zip = new ZipItem();
                // "*.log" drops b.log and "skip" drops skip/d.txt, so with extra.txt the archive
                // has 3 entries, named relative to src.
                zip.SetFileExclusions(new List<string> { "*.log" });
                zip.SetDirectoryExclusions(new List<string> { "skip" });
                Assert.True(zip.AddDirectory(source, true));
                Assert.True(zip.AddFile(folder.File("extra.txt", "extra")));
                Assert.True(zip.CreateZip(archive));

                ZipItem opened = new ZipItem();
                Assert.True(opened.OpenZipFile(archive));
                Assert.Equal(3, opened.FileCount);
                Assert.Equal("sub/c.txt", opened.GetFileItem("sub/c.txt").FileName);
                Assert.Null(opened.GetFileItem("b.log"));
                // An index past the end gives null rather than an exception.
                Assert.Null(opened.GetFileItem(99));

                string target = Path.Combine(folder.Path, "all");
                Assert.True(opened.Unzip(target, true));
                Assert.Equal("gamma", File.ReadAllText(Path.Combine(target, "sub", "c.txt")));
                Assert.False(File.Exists(Path.Combine(target, "skip", "d.txt")));

                string matching = Path.Combine(folder.Path, "matching");
                // The pattern is matched against entry names, so only sub/c.txt is extracted,
                // keeping its sub folder.
                Assert.True(opened.UnzipMatchingPattern(matching, "sub/*", true));
                Assert.Equal(new[] { "c.txt" }, Directory.GetFiles(Path.Combine(matching, "sub")).Select(Path.GetFileName));
                // No entry matches "*.doc", so the call reports false.
                Assert.False(opened.UnzipMatchingPattern(matching, "*.doc", true));

                // The copy of a.txt on disk is dated a day ahead and extra.txt is removed.
                // UnzipNewFiles therefore restores extra.txt but keeps the newer "changed" a.txt.
                File.WriteAllText(Path.Combine(target, "a.txt"), "changed");
                File.SetLastWriteTime(Path.Combine(target, "a.txt"), System.DateTime.Now.AddDays(1));
                File.Delete(Path.Combine(target, "extra.txt"));
                Assert.True(opened.UnzipNewFiles(target));
                Assert.Equal("changed", File.ReadAllText(Path.Combine(target, "a.txt")));
                Assert.Equal("extra", File.ReadAllText(Path.Combine(target, "extra.txt")));

                // Extract writes the entry into the given folder without its sub path, giving
                // flat/c.txt.
                Assert.True(opened.GetFileItem("sub/c.txt").Extract(Path.Combine(folder.Path, "flat")));
                Assert.True(File.Exists(Path.Combine(folder.Path, "flat", "c.txt")));
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ProtectedZipNeedsItsPassword(bool aes)
        {
            using (TempFolder folder = new TempFolder())
            {
                string archive = Path.Combine(folder.Path, "secret.zip");
                ZipItem zip = new ZipItem();
                // One case protects the archive through EncryptionKey, EncryptionKeyLength and
                // EncryptionPassword; the other sets only Password.
                if (aes)
                {
                    zip.EncryptionKey = 4;
                    zip.EncryptionKeyLength = 256;
                    zip.EncryptionPassword = "s3cret";
                }
                else
                {
                    zip.Password = "s3cret";
                }
                Assert.True(zip.AddFile(folder.File("plan.txt", "the plan")));
                Assert.True(zip.CreateZip(archive));

                // With the wrong password the archive still opens and reports HasPassword; only
                // the extraction calls fail.
                ZipItem wrong = new ZipItem { DecryptionPassword = "guess" };
                Assert.True(wrong.OpenZipFile(archive));
                Assert.True(wrong.HasPassword());
                Assert.False(wrong.Unzip(Path.Combine(folder.Path, "wrong"), true));
                Assert.False(wrong.UnzipMatchingPattern(Path.Combine(folder.Path, "wrong"), "*", true));

                ZipItem right = new ZipItem { DecryptionPassword = "s3cret" };
                Assert.True(right.OpenZipFile(archive));
                Assert.True(right.Unzip(Path.Combine(folder.Path, "right"), true));
                Assert.Equal("the plan", File.ReadAllText(Path.Combine(folder.Path, "right", "plan.txt")));
            }
        }

        [Fact]
        public void MissingArchivesAndFilesFail()
        {
            ZipItem zip = new ZipItem();
            // Missing archives, files and folders return false instead of throwing.
            Assert.False(zip.OpenZipFile("/no/such.zip"));
            Assert.False(zip.AddFile("/no/such.txt"));
            Assert.False(zip.AddDirectory("/no/such", true));
        }
    }
}
