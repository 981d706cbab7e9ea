using System;
using System.IO;
using System.Collections.Generic;

namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around the class CkFileAccess
	/// </summary>
	public class DirectoryItem : IDisposable
	{
		#region variables

		private string dirPath;
		/// <summary>
		/// The chilkat file access object
		/// </summary>
		Chilkat.FileAccess access = new Chilkat.FileAccess();

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the DirectoryItem class.
		/// </summary>
		/// <param name="directory">The directory to interact with</param>
		public DirectoryItem(string directory)
		{
			// The path is only stored; nothing checks that the directory exists until it is used.
			this.dirPath = directory;
		}
		#endregion

		#region Methods



		/// <summary>
		/// Gets all the files in a directory
		/// </summary>
		/// <returns>a list of files paths</returns>
		public IList<string> GetAllFiles()
		{
			return this.GetFileList("*");
		}



		/// <summary>
		/// Gets all the files in a directory, indicates search pattern for filters files
		/// </summary>
		/// <param name="searchPattern">the search pattern as a string</param>
		/// <returns>A generic list of the file path</returns>
		public IList<string> GetAllFiles(string searchPattern)
		{
			return this.GetFileList(searchPattern);
		}
		/// <summary>
		/// Gets the file list for a directory as file paths
		/// </summary>
		/// <param name="search">The search string to search for</param>
		/// <returns>A list of file paths</returns>
		private IList<string> GetFileList(string search)
		{
			var dir = new DirectoryInfo(this.dirPath);
			// AllDirectories walks every subfolder, so the list holds files at any depth, not only
			// the top folder; a missing directory throws here.
			FileInfo[] list = dir.GetFiles(search, SearchOption.AllDirectories);
			List<string> paths = new List<string>();
			foreach (var entry in list)
			{
				// Full paths are returned, so entries from different subfolders with the same name
				// stay distinct.
				paths.Add(entry.FullName);
			}
			return paths;
		}


		/// <summary>
		/// Gets all the files in a directory
		/// </summary>
		/// <returns>a list of FileItem objects</returns>
		public IList<FileItem> GetFileItems()
		{
			return this.GetFileItemsList("*");
		}
		/// <summary>
		/// Gets all the files in a directory, indicates search pattern, filters file
		/// </summary>
		/// <param name="searchPattern">The search pattern </param>
		/// <returns>a list of FileItem objects</returns>
		public IList<FileItem> GetFileItems(string searchPattern)
		{
			return this.GetFileItemsList(searchPattern);
		}
		/// <summary>
		/// Gets the items in a directory as a list of FileItems
		/// </summary>
		/// <param name="search">the search pattern</param>
		/// <returns>A list of FileItems</returns>
		private IList<FileItem> GetFileItemsList(string search)
		{
			var paths = this.GetFileList(search);
			List<FileItem> list = new List<FileItem>();
			foreach (var item in paths)
			{
				// Each FileItem owns a Chilkat object; callers should dispose every item in the
				// returned list.
				list.Add(new FileItem(item));
			}
			return list;
		}

		/// <summary>
		/// Creates the specified directory
		/// </summary>
		/// <param name="dir">The directory to create</param>
		/// <returns>A DirectoryItem for the directory, or null if it cannot be created</returns>
		public static DirectoryItem DirectoryCreate(string dir)
		{
			if (!DirectoryItem.DirectoryExists(dir))
			{
				Chilkat.FileAccess access = new Chilkat.FileAccess();
				if (!access.DirCreate(dir))
				{
					return null;
				}
				return new DirectoryItem(dir);
			}
			return new DirectoryItem(dir);
		}

		/// <summary>
		/// Deletes the directory
		/// </summary>
		/// <returns>True if success</returns>
		public bool DirectoryDelete()
		{
			try
			{
				// DirectoryInfo.Delete without the recursive flag fails on a non-empty directory;
				// the exception is caught and reported as false.
				new DirectoryInfo(this.Path).Delete();
				// The path is cleared only on success, so Path is empty after a successful delete.
				this.dirPath = string.Empty;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Checks to see if the directory exists
		/// </summary>
		/// <param name="dir">The directory to check</param>
		/// <returns>True if the directory exists</returns>
		public static bool DirectoryExists(string dir)
		{
			return Directory.Exists(dir);
		}

		/// <summary>
		/// Deletes the directory tree, including all the files and sub-directories in it
		/// </summary>
		/// <returns>True if success</returns>
		public bool DeleteDirFiles()
		{
		  // Removes the whole tree through Chilkat, unlike DirectoryDelete which needs an empty
		  // folder.
		  return  this.access.TreeDelete(dirPath);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the path of the directory
		/// </summary>
		public string Path
		{
			get
			{
				return this.dirPath;
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Disposes of the wrapper
		/// </summary>
		public void Dispose()
		{
			// Path returns null after disposal.
			this.dirPath = null;
			this.access.Dispose();
		}

		#endregion
	}
}
