using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around the chilkat class CkFtp2
	/// </summary>
	public class FtpItem : IDisposable
	{
		#region Variables

		/// <summary>
		/// The Object that allows this program to interact with a ftp client application or server
		/// </summary>
		private Chilkat.Ftp2 ftp;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the FtpItem class.
		/// </summary>
		public FtpItem()
		{
			ftp = new Chilkat.Ftp2();
			if (!ftp.IsUnlocked()) ftp.UnlockComponent("YOUR-CHILKAT-UNLOCK-CODE");
			// Connect gives up after 30 seconds on a host that does not answer; 0 would wait
			// forever.
			ftp.ConnectTimeout = 30;
			// Remote directory listings are decoded as UTF-8 so that names outside ASCII read
			// correctly.
			ftp.DirListingCharset = "utf-8";
			// Standard FTP control port; change Port for implicit SSL servers, which often listen
			// elsewhere.
			ftp.Port = 21;
		}
		#endregion

		#region Methods

		#region Directory Meta-Data Methods

		/// <summary>
		/// The number of entries in the directory tree structure object. This is the number
		/// of files + number of sub-directories contained in the last directory tree retrieved
		/// from a remote host.
		/// </summary>
		/// <returns>the number of entries</returns>
		/// <remarks>
		///This property is valid after a call to GetDirTreeTree has succeeded.
		/// When GetDirTree(false) has been called, the number of entries equals the
		/// number of files and subdirectories contained in the current working directory.
		/// When GetDirTree(true) has been called, the number of entries covers all
		/// of the subdirectories and files in the tree.
		///
		/// A call to ClearDirTree will reset the value of this property to 0.
		/// </remarks>
		public int GetDirectoryCount()
		{
		  // Counts the last fetched directory listing, not a live view of the server.
		  return  this.ftp.GetDirCount();
		}

		/// <summary>
		/// Return the remote path to the current working directory. This is a fully
		/// qualified path.
		/// </summary>
		/// <returns>the current directory as a string</returns>
		public string GetCurrentDirectory()
		{
			return  this.ftp.GetCurrentRemoteDir();
		}

		/// <summary>
		/// Gets the file name of a file in the directory tree object. A directory tree
		/// object is retrieved via a call to GetDirTree.
		/// </summary>
		/// <param name="index">A call to GetDirCount will return the number of entries in the directory tree object.</param>
		/// <returns>the filename of a file in the directory tree object</returns>
		public string GetFileName(int index)
		{
			return this.ftp.GetFilename(index);
		}

		/// <summary>
		/// Gets the size in bytes of a file located on the remote server. Note: This
		/// method only returns 32-bit signed integer (Java programmers, the method
		/// returns type int). For files larger than 2GB, the maximum positive number
		/// is returned (0x7FFFFFFF, or 2147483647).
		/// </summary>
		/// <param name="index">A call to GetDirCount will return the number of entries in the directory 
		/// tree object.</param>
		/// <returns>the size of the file in bytes as an integer</returns>
		public int GetFileSize(int index)
		{
			return ftp.GetSize(index);
		}

		/// <summary>
		/// Returns the last-modified date/time for a file in a directory tree object.
		/// </summary>
		/// <param name="index">A call to GetDirCount will return the number of entries 
		/// in the directory tree object.</param>
		/// <returns>The last-modified date/time for a file in a directory tree object.</returns>
		public string GetLastModified(int index)
		{
		   // Converts to local time and formats as a short date with the current culture, so the
		   // time of day is dropped.
		   return  ftp.GetLastModDt(index).GetAsDateTime(true).ToString("d");
		}

		/// <summary>
		/// Indicates whether the entry at the given index in the directory tree is a directory
		/// </summary>
		/// <param name="index">the index of a item in the tree</param>
		/// <returns>True if the same is a directory</returns>
		public bool IsDirectoryCheck(int index)
		{
			return this.ftp.GetIsDirectory(index);
		}

		/// <summary>
		/// An XML representation of the remote directory contents obtained by the last
		/// call to GetDirTree.
		/// </summary>
		/// <returns>a XmlItem object containing the directory tree</returns>
		public XmlItem GetDirectoryTree()
		{
			// Reflects the last directory listing only; call GetDirTree first, or the XML may be
			// empty.
			string value = ftp.DirTreeXml();
			XmlItem item = new XmlItem();
			item.LoadXmlString(value);
			return item;
		}

		#endregion

		#region Directory Handling Logic

		/// <summary>
		/// Changes the current remote directory of the Ftp connection session
		/// </summary>
		/// <param name="directory">The directory to change to</param>
		/// <returns>True on success</returns>
		public bool ChangeDirectory(string directory)
		{
			return this.ftp.ChangeRemoteDir(directory);
		}
		/// <summary>
		/// Creates a new directory on the FTP server
		/// </summary>
		/// <param name="directory">The name of the directory to create</param>
		/// <returns>True on success</returns>
		public bool CreateDirectory(string directory)
		{
			return ftp.CreateRemoteDir(directory);
		}
		/// <summary>
		/// Gets the the last error that has occurred
		/// </summary>
		/// <returns>the error message</returns>
		public string GetLastError()
		{
			return ftp.LastErrorText;
		}
		#endregion

		#region File Activity Logic

		/// <summary>
		/// Deletes all files for the given pattern
		/// </summary>
		/// <param name="pattern">the delete pattern</param>
		public void DeleteMatchingPattern(string pattern)
		{
			this.ftp.DeleteMatching(pattern);
		}
		/// <summary>
		/// Deletes a remote directory after deleting its contents
		/// </summary>
		/// <param name="directory">The dir to remove</param>
		/// <returns>True if the directory was removed</returns>
		public bool DeleteRemoteDirectory(string directory)
		{
			if (ftp.ChangeRemoteDir(directory))
			{
				// The full path of the directory, so that it is still found from the parent.
				string fullPath = this.GetCurrentDirectory();
				// Empties the directory before moving up, since the server removes only empty
				// directories.
				ftp.DeleteTree();
				// Moving to the parent is needed because a directory cannot be removed while it is
				// the working directory.
				ftp.ChangeRemoteDir("..");
				return ftp.RemoveRemoteDir(fullPath);
			}
			return false;
		}

		/// <summary>
		/// Downloads the files for the current directory based on a supplied mask
		/// </summary>
		/// <param name="pattern">the file mask</param>
		/// <param name="localDirectory">the local directory to save the file to</param>
		public void DownloadMatchingPattern(string pattern, string localDirectory)
		{
			ftp.MGetFiles(pattern, localDirectory);
		}

		/// <summary>
		/// Downloads a remote directory
		/// </summary>
		/// <param name="localDirectory">The directory to save the files to</param>
		/// <returns>True on success</returns>
		public bool DownloadRemoteDirectory(string localDirectory)
		{
			return this.ftp.DownloadTree(localDirectory);
		}

		/// <summary>
		/// Downloads the current remote directory to a local directory
		/// </summary>
		/// <param name="localDirectory">The local location to save this stuff to</param>
		/// <param name="remoteDirectory">the remote directory (currently not used)</param>
		/// <returns>True on success</returns>
		public bool DownloadRemoteDirectory(string localDirectory, string remoteDirectory)
		{
			// The remote argument is ignored; the download always starts from the current remote
			// directory.
			return this.ftp.DownloadTree(localDirectory);
		}

		/// <summary>
		/// Downloads an individual file from a server to the local machine the file sits on
		/// </summary>
		/// <param name="fileName">the name of the file to download</param>
		/// <param name="localFile">the name to save the file as on the local machine</param>
		/// <returns>True on success</returns>
		public bool DownloadRemoteFile(string fileName, string localFile)
		{
			return this.ftp.GetFile(fileName, localFile);
		}

		/// <summary>
		/// Deletes a remote file from a ftp server
		/// </summary>
		/// <param name="file">The file to delete, include extension</param>
		/// <returns>True on success</returns>
		public bool DeleteRemoteFile(string file)
		{
		  return  ftp.DeleteRemoteFile(file);
			 
		}

		/// <summary>
		/// Adds / removes the file permissions from the remote server, mode and list access is not available externally
		/// </summary>
		/// <param name="chmod">The chmod value.</param>
		/// <param name="file">the file path of the file to operate on</param>
		public void SetFilePermission(String chmod, string file)
		{
			// A CR or LF in either value would let the text end the command and start another on
			// the control connection, so such input is dropped silently.
			if (ContainsLineBreak(chmod) || ContainsLineBreak(file))
			{
				return;
			}
			// Sent as the FTP command SITE CHMOD, for example "SITE CHMOD 644 file.txt"; the reply
			// is not checked.
			this.ftp.SendCommand(string.Format("SITE CHMOD {0} {1}", chmod, file));
		}

		/// <summary>
		/// Checks whether a value would break out of a single FTP command line
		/// </summary>
		/// <param name="value">the value to check</param>
		/// <returns>True if the value contains a line break</returns>
		private static bool ContainsLineBreak(string value)
		{
			// A null value has no line break and passes; the command then formats it as empty
			// text.
			return value != null && value.IndexOfAny(new[] { '\r', '\n' }) >= 0;
		}

		/// <summary>
		/// Synchronizes the modified and deleted files between the local and remote machine
		/// </summary>
		/// <param name="localDirectory">the absolute path to the local directory</param>
		/// <param name="syncMode">the description of the sync mode, as listed in SyncLocalTree</param>
		/// <returns>True on success</returns>
		public bool SynchronizeLocalDirectory(string localDirectory, string syncMode)
		{
			if (string.IsNullOrEmpty(localDirectory) == true || string.IsNullOrEmpty(syncMode) == true)
			{
				return false;
			}
			// Single throws when no description matches exactly, or when more than one does.
			var mode = SyncLocalTree.Single(s => s.Description == syncMode);
			return this.ftp.SyncLocalTree(localDirectory, mode.Mode);
		}

		/// <summary>
		/// The descriptions are the lookup keys; renaming one breaks callers that pass the old
		/// text. Mode 4 is absent from this list.
		/// </summary>
		public static IList<SyncMode> SyncLocalTree = new List<SyncMode>()
		{
			new SyncMode(){Mode = 0,Description="All files"},
			new SyncMode(){Mode = 1,Description="All files that do not exist locally"},
			new SyncMode(){Mode = 2,Description="Newer or non-existant files"},
			new SyncMode(){Mode = 3,Description="Newer files that already exists"},
			new SyncMode(){Mode = 5,Description="Missing files, different sizes"},
			new SyncMode(){Mode = 6,Description="Missing files, different sizes, newer files"},
			new SyncMode(){Mode = 99,Description="Delete local files that do not exist on the server"}
		};

		/// <summary>
		/// Synchronizes the changes to a remote directory
		/// </summary>
		/// <param name="localDirectory">the local directory that has been retrieved from the FTP</param>
		/// <param name="syncMode">the description of the sync mode, as listed in SyncRemoteTree</param>
		/// <returns>True on success</returns>
		public bool SynchronizeRemoteDirectory(string localDirectory, string syncMode)
		{
			if (string.IsNullOrEmpty(localDirectory) == true || string.IsNullOrEmpty(syncMode) == true)
			{
				return false;
			}
			// Mode numbers differ from the local list; for example "Missing files, different
			// sizes" is 5 locally but 4 here.
			var mode = SyncRemoteTree.Single(s => s.Description == syncMode);
			return this.ftp.SyncRemoteTree(localDirectory, mode.Mode);
		}
		/// <summary>
		/// A public static mutable list; entries added at run time become valid modes for every
		/// instance.
		/// </summary>
		public static IList<SyncMode> SyncRemoteTree = new List<SyncMode>()
		{
		  new SyncMode(){Mode = 0,Description="All files"},
		  new SyncMode(){Mode=1, Description="All files that do not exist on the server"},
		  new SyncMode(){Mode = 2 ,Description="Newer or non-existant files"},
		  new SyncMode(){Mode = 3, Description="Newer files that already exists"},
		  new SyncMode(){Mode = 4, Description="Missing files, different sizes"},
		  new SyncMode(){Mode = 5, Description="Missing files, different sizes, newer files"}
		};

		/// <summary>
		/// Uploads a directory and its subdirectories to the current remote directory
		/// </summary>
		/// <param name="directory">Path to the directory to be uploaded</param>
		/// <returns>True on success</returns>
		public bool UploadDirectory(string directory)
		{
			return this.ftp.PutTree(directory);
		}

		/// <summary>
		/// Uploads a directory and its subdirectories to the current remote directory
		/// </summary>
		/// <param name="directory">The path to the directory to be uploaded</param>
		/// <returns>True on success</returns>
		public async Task<bool> UploadDirectoryAsync(String directory)
		{
		   // Runs on a pool thread while sharing the same Ftp2 object, so other calls on this
		   // instance during the upload use the same connection.
		   return await Task.Run(()=>  this.ftp.PutTree(directory));
		}

		/// <summary>
		/// Uploads a file to the FTP server
		/// </summary>
		/// <param name="filePath">The file path to retrieve the file from</param>
		/// <param name="remoteFileName">The remote file name</param>
		/// <returns>True on success</returns>
		public bool UploadFile(string filePath, string remoteFileName)
		{
			return ftp.PutFile(filePath, remoteFileName);
		}

		/// <summary>
		/// Uploads a string as a file to a remote directroy
		/// </summary>
		/// <param name="value">The value to set as a string</param>
		/// <param name="remoteFileName">the remote location to save the file as</param>
		/// <param name="charSet">the character set to use, defaults to UTF8</param>
		/// <returns>True on success</returns>
		public bool UploadStringToFile(string value, string remoteFileName, string charSet = "utf-8")
		{
			return this.ftp.PutFileFromTextData(remoteFileName, value, charSet);
		}

		/// <summary>
		/// Uploading all files in a local directory matching a certain pattern - REQUIRING FILE MASK
		/// </summary>
		/// <param name="dir">the directory to check</param>
		/// <param name="pattern">the file mask to use while matching file names for upload</param>
		public void UploadMatchingPattern(string dir, string pattern)
		{
			// Chilkat takes the folder and mask as one path, for example "C:\\out" and "*.txt"
			// give "C:\\out\\*.txt".
			string mask = System.IO.Path.Combine(dir, pattern);
			ftp.MPutFiles(mask);
		}

		/// <summary>
		/// Sleeps for the given time (in millseconds)
		/// </summary>
		/// <param name="milliseconds">The time to sleep for</param>
		public void Sleep(int milliseconds)
		{
			this.ftp.SleepMs(milliseconds);
		}
		#endregion

		#region FTP Property Logic

		/// <summary>
		/// Gets or sets the host name of the FTP server
		/// </summary>
		public string Host
		{
			get
			{
				return this.ftp.Hostname;
			}
			set
			{
				this.ftp.Hostname = value;
			}
		}

		/// <summary>
		/// Gets or sets the user name used to log in
		/// </summary>
		public string UserName
		{
			get
			{
				return this.ftp.Username;
			}
			set
			{
				this.ftp.Username = value;
			}
		}

		/// <summary>
		/// Gets or sets the password used to log in
		/// </summary>
		public string Password
		{
			get
			{
				return this.ftp.Password;
			}
			set
			{
				this.ftp.Password = value;
			}
		}

		/// <summary>
		/// Gets or sets the port of the FTP server
		/// </summary>
		public int Port
		{
			get
			{
				return this.ftp.Port;
			}
			set
			{
				this.ftp.Port = value;
			}
		}

		/// <summary>
		/// Gets or sets whether an implicit SSL/TLS connection is used
		/// </summary>
		public bool Ssl
		{
			get
			{
				return this.ftp.Ssl;
			}
			set
			{
				this.ftp.Ssl = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the connection is switched to SSL/TLS (AUTH SSL) after connecting
		/// </summary>
		public bool AuthSsl
		{
			get
			{
				return this.ftp.AuthSsl;
			}
			set
			{
				this.ftp.AuthSsl = value;
			}
		}

		/// <summary>
		/// Renames an individual file on the remote host
		/// </summary>
		/// <param name="file">The file to target for re-naming, include file extension</param>
		/// <param name="newName">The new file name (include new extension in this item)</param>
		/// <returns>True on sucess</returns>
		public bool RenameRemoteFile(string file, string newName)
		{
			return this.ftp.RenameRemoteFile(file, newName);
		}

		/// <summary>
		/// Indicates the connection status
		/// </summary>
		public bool IsConnected
		{
			get
			{
				return this.ftp.IsConnected;
			}
		}
		/// <summary>
		/// Connects the current FtpItem to the server. If the recent settings for ssl,port,user,password, and hostname are set correctly
		/// the method should work. This function returns a boolean indicating on of the following predicates:
		/// True - The connection was successfully established.
		/// False - The connection failed to be established (check ssl, ports, user credentials, or host)
		/// In the event of failure please refer to GetLastError()
		/// </summary>
		/// <returns>True on success</returns>
		public bool Connect()
		{
		  return  ftp.Connect();
		}

		/// <summary>
		/// Disconnects the current FtpItem from the current session, returns a boolean indicating if they
		/// session was shut down with SEMANTIC success
		/// </summary>
		/// <returns>True on success</returns>
		public bool Disconnect()
		{
		  return this.ftp.Disconnect();
		}

		#endregion

		#endregion

		#region IDispose
		/// <summary>
		/// Disposes of the ftp connection
		/// </summary>
		public void Dispose()
		{
			// Disconnect is called even when no connection was made; its result is ignored.
			this.ftp.Disconnect();
			this.ftp.Dispose();
			
		}
		#endregion
	}
	#region Helper Structures

	/// <summary>
	/// A value type; Single returns a copy, so editing the returned item does not change the list.
	/// </summary>
	public struct SyncMode
	{
		public int Mode { get; set; }

		public string Description { get; set; }


	}
	#endregion


}
