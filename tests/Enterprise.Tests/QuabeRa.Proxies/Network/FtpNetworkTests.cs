/*
 * Runs FtpItem against a local FTP server whose root folder is also read directly, so remote
 * results can be checked on disk. The test first confirms a wrong password is refused. It then
 * works in a fresh, uniquely named folder on files, patterns, renames, listings, permissions,
 * downloads, whole trees and both sync directions, and finally deletes the folder. Most calls pass
 * GetLastError as the assertion message, so a failure shows the server's reply.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    public class FtpNetworkTests
    {
        private static FtpItem Connect(string password)
        {
            LocalServers.Require(LocalServers.Ftp);
            FtpItem ftp = new FtpItem { Host = LocalServers.Host, Port = LocalServers.Ftp, UserName = LocalServers.User, Password = password };
            ftp.Connect();
            return ftp;
        }

        private static string[] Listing(FtpItem ftp)
        {
            // Each entry becomes its name plus / for folders or :size for files. Sorting by name
            // makes the comparison independent of the server's listing order.
            return Enumerable.Range(0, ftp.GetDirectoryCount())
                .Select(i => ftp.GetFileName(i) + (ftp.IsDirectoryCheck(i) ? "/" : ":" + ftp.GetFileSize(i))).OrderBy(n => n).ToArray();
        }

        private static string Mode(string path)
        {
            // Runs the system stat command to get a file's octal permission digits. The shell is
            // off so stdout can be redirected, and the output is read to the end before
            // WaitForExit.
            Process stat = Process.Start(new ProcessStartInfo("stat", "-c %a " + path) { RedirectStandardOutput = true, UseShellExecute = false });
            string mode = stat.StandardOutput.ReadToEnd().Trim();
            stat.WaitForExit();
            return mode;
        }

        [Fact]
        public void FtpItemWorksRemoteFoldersFilesAndTrees()
        {
            using (FtpItem refused = Connect("wrong"))
            {
                Assert.False(refused.IsConnected);
                // The wrong password leaves the item unconnected, with the server's 530 reply in
                // the last error.
                Assert.Contains("530", refused.GetLastError());
            }
            using (TempFolder local = new TempFolder())
            using (FtpItem ftp = Connect(LocalServers.Password))
            {
                Assert.True(ftp.IsConnected, ftp.GetLastError());
                // A GUID-based name keeps this folder apart from others under the shared server
                // root.
                string dir = "t" + Guid.NewGuid().ToString("N");
                Assert.True(ftp.CreateDirectory(dir), ftp.GetLastError());
                Assert.True(ftp.ChangeDirectory(dir), ftp.GetLastError());
                // The current directory is reported as an absolute path from the FTP root.
                Assert.Equal("/" + dir, ftp.GetCurrentDirectory());

                Assert.True(ftp.UploadStringToFile("hello", "a.txt"), ftp.GetLastError());
                Assert.True(ftp.UploadFile(local.File("b.txt", "bee"), "b.txt"), ftp.GetLastError());
                local.File("up/one.log", "1");
                local.File("up/two.log", "22");
                ftp.UploadMatchingPattern(Path.Combine(local.Path, "up"), "*.log");
                Assert.True(ftp.RenameRemoteFile("b.txt", "c.txt"), ftp.GetLastError());
                Assert.True(ftp.CreateDirectory("sub"), ftp.GetLastError());
                // Sizes are byte counts of the uploaded contents: hello is 5, bee is 3 (now
                // c.txt), and the two logs are 1 and 2.
                Assert.Equal(new[] { "a.txt:5", "c.txt:3", "one.log:1", "sub/", "two.log:2" }, Listing(ftp));
                // The first listed entry is expected to show today's date in the current culture's
                // short date format.
                Assert.Equal(DateTime.Now.ToString("d"), ftp.GetLastModified(0));

                ftp.SetFilePermission("600", "a.txt");
                // The permission change is checked on the server's disk through stat, which should
                // print 600.
                Assert.Equal("600", Mode(Path.Combine(LocalServers.FtpRoot, dir, "a.txt")));

                Assert.True(ftp.DownloadRemoteFile("a.txt", Path.Combine(local.Path, "a.txt")), ftp.GetLastError());
                Assert.Equal("hello", File.ReadAllText(Path.Combine(local.Path, "a.txt")));
                ftp.DownloadMatchingPattern("*.log", Path.Combine(local.Path, "mget"));
                Assert.Equal("22", File.ReadAllText(Path.Combine(local.Path, "mget", "two.log")));
                ftp.DeleteMatchingPattern("*.log");
                Assert.True(ftp.DeleteRemoteFile("c.txt"), ftp.GetLastError());
                // After the logs and c.txt are deleted, a second delete of c.txt fails because the
                // file is gone.
                Assert.False(ftp.DeleteRemoteFile("c.txt"));
                Assert.Equal(new[] { "a.txt:5", "sub/" }, Listing(ftp));

                Assert.True(ftp.ChangeDirectory("sub"), ftp.GetLastError());
                local.File("tree/x.txt", "x");
                local.File("tree/deep/y.txt", "yy");
                // UploadDirectory copies the local tree, including its nested deep folder, into
                // sub. DownloadRemoteDirectory then copies the current remote folder back into
                // copy.
                Assert.True(ftp.UploadDirectory(Path.Combine(local.Path, "tree")), ftp.GetLastError());
                Assert.True(ftp.DownloadRemoteDirectory(Path.Combine(local.Path, "copy")), ftp.GetLastError());
                Assert.Equal("yy", File.ReadAllText(Path.Combine(local.Path, "copy", "deep", "y.txt")));

                local.File("tree/z.txt", "new");
                // z.txt is created locally only after the first upload, so syncing with the
                // not-on-server option should put it on the server.
                Assert.True(ftp.SynchronizeRemoteDirectory(Path.Combine(local.Path, "tree"), "All files that do not exist on the server"), ftp.GetLastError());
                File.WriteAllText(Path.Combine(local.Path, "copy", "x.txt"), "kept");
                local.File("copy/stale.txt", "old");
                // Syncing with the not-local option brings z.txt down but keeps the locally
                // changed x.txt. The later sync with the delete option removes stale.txt, which
                // the server never had.
                Assert.True(ftp.SynchronizeLocalDirectory(Path.Combine(local.Path, "copy"), "All files that do not exist locally"), ftp.GetLastError());
                Assert.Equal("new", File.ReadAllText(Path.Combine(local.Path, "copy", "z.txt")));
                Assert.Equal("kept", File.ReadAllText(Path.Combine(local.Path, "copy", "x.txt")));
                Assert.True(ftp.SynchronizeLocalDirectory(Path.Combine(local.Path, "copy"), "Delete local files that do not exist on the server"), ftp.GetLastError());
                Assert.False(File.Exists(Path.Combine(local.Path, "copy", "stale.txt")));

                Assert.True(ftp.ChangeDirectory("/"), ftp.GetLastError());
                // First the sub folder, still holding the uploaded tree, is deleted by path from
                // the root, then the test folder itself. Each removal is checked on the server's
                // disk.
                Assert.True(ftp.DeleteRemoteDirectory(dir + "/sub"), ftp.GetLastError());
                Assert.False(Directory.Exists(Path.Combine(LocalServers.FtpRoot, dir, "sub")));
                Assert.True(ftp.ChangeDirectory("/"), ftp.GetLastError());
                Assert.True(ftp.DeleteRemoteDirectory(dir), ftp.GetLastError());
                Assert.False(Directory.Exists(Path.Combine(LocalServers.FtpRoot, dir)));
            }
        }
    }
}
