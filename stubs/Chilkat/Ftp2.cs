// Stand-in for Chilkat: an FTP session over FluentFTP's FtpClient: folders, the listing of the
// current remote folder, files and text up and down, masks, trees and syncs, raw commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using FluentFTP;

namespace Chilkat
{
    public class Ftp2 : ComponentBase
    {
        private FtpClient client;
        private FtpListItem[] listing;

        public string Hostname { get; set; } = string.Empty;

        public string Username { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public int Port { get; set; } = 21;

        /// <summary>Implicit SSL/TLS from the start.</summary>
        public bool Ssl { get; set; }

        /// <summary>Explicit SSL/TLS (AUTH TLS) after connecting.</summary>
        public bool AuthSsl { get; set; }

        /// <summary>Seconds; 0 keeps FluentFTP's default.</summary>
        public int ConnectTimeout { get; set; }

        public string DirListingCharset { get; set; } = "utf-8";

        public bool IsConnected
        {
            get { return client != null && client.IsConnected; }
        }

        public bool Connect()
        {
            Disconnect();
            if (Try(() =>
            {
                client = new FtpClient(Hostname, Username, Password, Port);
                client.Config.EncryptionMode = Ssl ? FtpEncryptionMode.Implicit : AuthSsl ? FtpEncryptionMode.Explicit : FtpEncryptionMode.None;
                if (ConnectTimeout > 0)
                {
                    client.Config.ConnectTimeout = ConnectTimeout * 1000;
                }
                client.Encoding = Encoding.GetEncoding(DirListingCharset);
                client.Connect();
            }))
            {
                return true;
            }
            Disconnect();
            return false;
        }

        public bool Disconnect()
        {
            if (client != null)
            {
                try
                {
                    client.Disconnect();
                }
                catch (Exception)
                {
                }
                client.Dispose();
                client = null;
            }
            return true;
        }

        public override void Dispose()
        {
            Disconnect();
        }

        public void SleepMs(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>Sends a command as it is and answers the server's reply, or null on failure.</summary>
        public string SendCommand(string command)
        {
            string reply = null;
            Ftp(() =>
            {
                FtpReply answer = client.Execute(command);
                reply = answer.Code + " " + answer.Message;
                if (!answer.Success)
                {
                    throw new InvalidOperationException(reply);
                }
            });
            return reply;
        }

        #region Folders

        public string GetCurrentRemoteDir()
        {
            string dir = null;
            Ftp(() => dir = client.GetWorkingDirectory());
            return dir;
        }

        public bool ChangeRemoteDir(string dir)
        {
            return Ftp(() => client.SetWorkingDirectory(Absolute(dir)));
        }

        /// <summary>A remote path made absolute from the current folder, with "." and ".." resolved.</summary>
        private string Absolute(string path)
        {
            List<string> parts = new List<string>();
            string start = path.StartsWith("/") ? string.Empty : client.GetWorkingDirectory();
            foreach (string part in (start + "/" + path).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part == "..")
                {
                    if (parts.Count > 0)
                    {
                        parts.RemoveAt(parts.Count - 1);
                    }
                }
                else if (part != ".")
                {
                    parts.Add(part);
                }
            }
            return "/" + string.Join("/", parts);
        }

        public bool CreateRemoteDir(string dir)
        {
            return Ftp(() => Check(client.CreateDirectory(dir), "Could not create " + dir));
        }

        /// <summary>Removes an empty remote folder.</summary>
        public bool RemoveRemoteDir(string dir)
        {
            return Ftp(() => Reply(client.Execute("RMD " + dir)));
        }

        /// <summary>Deletes everything in the current remote folder, keeping the folder.</summary>
        public bool DeleteTree()
        {
            return Ftp(() =>
            {
                foreach (FtpListItem item in List())
                {
                    if (item.Type == FtpObjectType.Directory)
                    {
                        client.DeleteDirectory(item.FullName);
                    }
                    else
                    {
                        client.DeleteFile(item.FullName);
                    }
                }
            });
        }

        #endregion

        #region Listing

        /// <summary>Lists the current remote folder afresh and answers the number of its entries.</summary>
        public int GetDirCount()
        {
            listing = null;
            return Ftp(() => List()) ? listing.Length : -1;
        }

        public string GetFilename(int index)
        {
            FtpListItem item = Entry(index);
            return item == null ? null : item.Name;
        }

        public int GetSize(int index)
        {
            FtpListItem item = Entry(index);
            return item == null ? -1 : (int)Math.Min(item.Size, int.MaxValue);
        }

        public CkDateTime GetLastModDt(int index)
        {
            FtpListItem item = Entry(index);
            return item == null ? null : new CkDateTime(item.Modified);
        }

        public bool GetIsDirectory(int index)
        {
            FtpListItem item = Entry(index);
            return item != null && item.Type == FtpObjectType.Directory;
        }

        /// <summary>The current remote folder and all below it as XML: dir elements holding file elements.</summary>
        public string DirTreeXml()
        {
            XElement tree = new XElement("dirTree");
            return Ftp(() => tree.Add(Tree(client.GetWorkingDirectory()))) ? tree.ToString() : null;
        }

        private IEnumerable<XElement> Tree(string dir)
        {
            foreach (FtpListItem item in client.GetListing(dir))
            {
                yield return item.Type == FtpObjectType.Directory
                    ? new XElement("dir", new XAttribute("name", item.Name), Tree(item.FullName).ToList())
                    : new XElement("file", new XAttribute("name", item.Name), new XAttribute("size", item.Size),
                        new XAttribute("lastModified", item.Modified.ToString("s")));
            }
        }

        private FtpListItem[] List()
        {
            return listing ?? (listing = client.GetListing(client.GetWorkingDirectory()));
        }

        private FtpListItem Entry(int index)
        {
            if (listing == null && !Ftp(() => List()))
            {
                return null;
            }
            return index >= 0 && index < listing.Length ? listing[index] : null;
        }

        #endregion

        #region Files

        public bool GetFile(string remotePath, string localPath)
        {
            return Ftp(() => Check(client.DownloadFile(localPath, remotePath) == FtpStatus.Success, "Could not download " + remotePath));
        }

        public bool PutFile(string localPath, string remotePath)
        {
            return Ftp(() => Check(client.UploadFile(localPath, remotePath) == FtpStatus.Success, "Could not upload " + localPath));
        }

        public bool PutFileFromTextData(string remotePath, string text, string charset)
        {
            byte[] data = Encoding.GetEncoding(charset).GetBytes(text);
            return Ftp(() => Check(client.UploadBytes(data, remotePath) == FtpStatus.Success, "Could not upload " + remotePath));
        }

        public bool DeleteRemoteFile(string remotePath)
        {
            return Ftp(() => client.DeleteFile(remotePath));
        }

        public bool RenameRemoteFile(string remotePath, string newPath)
        {
            return Ftp(() => client.Rename(remotePath, newPath));
        }

        /// <summary>Deletes the files of the current remote folder the mask matches; answers how many, or -1.</summary>
        public int DeleteMatching(string mask)
        {
            int count = 0;
            return Ftp(() =>
            {
                foreach (FtpListItem item in Files(mask))
                {
                    client.DeleteFile(item.FullName);
                    count++;
                }
            }) ? count : -1;
        }

        /// <summary>Downloads the files of the current remote folder the mask matches; answers how many, or -1.</summary>
        public int MGetFiles(string mask, string localDir)
        {
            int count = 0;
            return Ftp(() =>
            {
                Directory.CreateDirectory(localDir);
                foreach (FtpListItem item in Files(mask))
                {
                    Check(client.DownloadFile(Path.Combine(localDir, item.Name), item.FullName) == FtpStatus.Success, "Could not download " + item.Name);
                    count++;
                }
            }) ? count : -1;
        }

        /// <summary>Uploads the local files a path with a mask (folder/*.txt) matches; answers how many, or -1.</summary>
        public int MPutFiles(string pathWithMask)
        {
            int count = 0;
            string dir = Path.GetDirectoryName(pathWithMask);
            return Ftp(() =>
            {
                foreach (string file in Directory.GetFiles(string.IsNullOrEmpty(dir) ? "." : dir, Path.GetFileName(pathWithMask)))
                {
                    Check(client.UploadFile(file, Path.GetFileName(file)) == FtpStatus.Success, "Could not upload " + file);
                    count++;
                }
            }) ? count : -1;
        }

        private IEnumerable<FtpListItem> Files(string mask)
        {
            return List().Where(i => i.Type == FtpObjectType.File && Wildcard.IsMatch(i.Name, mask, false)).ToList();
        }

        #endregion

        #region Trees

        /// <summary>Uploads a local folder's contents, with subfolders, into the current remote folder.</summary>
        public bool PutTree(string localDir)
        {
            return SyncRemoteTree(localDir, 0);
        }

        /// <summary>Downloads the current remote folder's contents, with subfolders, into a local folder.</summary>
        public bool DownloadTree(string localDir)
        {
            return SyncLocalTree(localDir, 0);
        }

        /// <summary>
        /// Downloads the current remote folder into a local folder: 0 all files, 1 those missing
        /// locally, 2 missing or newer, 3 newer existing ones, 5 missing or of another size, 6 missing,
        /// of another size or newer; 99 deletes local files the server lacks.
        /// </summary>
        public bool SyncLocalTree(string localDir, int mode)
        {
            return Ftp(() => SyncLocal(client.GetWorkingDirectory(), localDir, mode));
        }

        /// <summary>
        /// Uploads a local folder into the current remote folder: 0 all files, 1 those missing on the
        /// server, 2 missing or newer, 3 newer existing ones, 4 missing or of another size, 5 missing,
        /// of another size or newer.
        /// </summary>
        public bool SyncRemoteTree(string localDir, int mode)
        {
            if (mode < 0 || mode > 5)
            {
                return Fail("Unknown sync mode " + mode);
            }
            return Ftp(() => SyncRemote(localDir, client.GetWorkingDirectory(), mode < 4 ? mode : mode + 1));
        }

        private void SyncLocal(string remoteDir, string localDir, int mode)
        {
            Directory.CreateDirectory(localDir);
            FtpListItem[] items = client.GetListing(remoteDir);
            if (mode == 99)
            {
                foreach (string file in Directory.GetFiles(localDir).Where(f => !items.Any(i => i.Name == Path.GetFileName(f))))
                {
                    File.Delete(file);
                }
            }
            foreach (FtpListItem item in items)
            {
                string local = Path.Combine(localDir, item.Name);
                if (item.Type == FtpObjectType.Directory)
                {
                    SyncLocal(item.FullName, local, mode);
                }
                else if (mode != 99 && Wanted(mode, File.Exists(local), () => item.Modified > File.GetLastWriteTime(local), () => item.Size != new FileInfo(local).Length))
                {
                    Check(client.DownloadFile(local, item.FullName) == FtpStatus.Success, "Could not download " + item.FullName);
                }
            }
        }

        private void SyncRemote(string localDir, string remoteDir, int mode)
        {
            client.CreateDirectory(remoteDir);
            FtpListItem[] items = client.GetListing(remoteDir);
            foreach (string dir in Directory.GetDirectories(localDir))
            {
                SyncRemote(dir, remoteDir.TrimEnd('/') + "/" + Path.GetFileName(dir), mode);
            }
            foreach (string file in Directory.GetFiles(localDir))
            {
                FtpListItem item = items.FirstOrDefault(i => i.Name == Path.GetFileName(file));
                if (Wanted(mode, item != null, () => File.GetLastWriteTime(file) > item.Modified, () => item.Size != new FileInfo(file).Length))
                {
                    string remote = remoteDir.TrimEnd('/') + "/" + Path.GetFileName(file);
                    Check(client.UploadFile(file, remote) == FtpStatus.Success, "Could not upload " + file);
                }
            }
        }

        /// <summary>Whether a sync mode copies a file, given whether it exists at the far end and how it differs.</summary>
        private static bool Wanted(int mode, bool exists, Func<bool> newer, Func<bool> sizeDiffers)
        {
            switch (mode)
            {
                case 0: return true;
                case 1: return !exists;
                case 2: return !exists || newer();
                case 3: return exists && newer();
                case 5: return !exists || sizeDiffers();
                case 6: return !exists || sizeDiffers() || newer();
                default: throw new ArgumentException("Unknown sync mode " + mode);
            }
        }

        #endregion

        /// <summary>Runs a job on the connection, forgetting the last listing, which it may change.</summary>
        private bool Ftp(Action job)
        {
            if (!IsConnected)
            {
                return Fail("Not connected to an FTP server.");
            }
            listing = null;
            return Try(job);
        }

        private static void Check(bool success, string error)
        {
            if (!success)
            {
                throw new InvalidOperationException(error);
            }
        }

        private static void Reply(FtpReply reply)
        {
            Check(reply.Success, reply.Code + " " + reply.Message);
        }
    }
}
