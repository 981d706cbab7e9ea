using System;

namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around the class CkDirTree
	/// </summary>
	public class DirectorySearchItem : IDisposable
	{
		#region variables

		private Chilkat.DirTree tree = new Chilkat.DirTree();

		#endregion

		#region properties

		/// <summary>
		/// Gets or sets the initial directory to start iterating
		/// </summary>
		public string StartingDirectory {
			get { return this.tree.BaseDir; }
			// Set this before StartSearch; the tree is read from BaseDir when iteration begins.
			set { this.tree.BaseDir = value;}
		}
		/// <summary>
		/// Gets or sets the recursive fetching of files
		/// </summary>
		public bool RecursiveSearch
		{
			get { return this.tree.Recurse; }
			set { this.tree.Recurse = value; }
		}

		/// <summary>
		/// Determine if the search has finished
		/// </summary>
		/// <returns>True if the search is complete, otherwise false</returns>
		public bool Finished()
		{
			return tree.DoneIterating;
		}

		/// <summary>
		/// Gets the file size Note FileSize32 returns the file size as a 32-bit signed
		/// integer. If the content is larger than 2GB, the value is capped at 2147483647
		/// (the maximum for a 32-bit signed integer).
		/// </summary>
		/// <returns>The file size in a Int32</returns>
		public int FileSize()
		{
			// The size is a 32-bit value capped at 2147483647, so files over 2 GB all report the
			// same number.
			return this.tree.FileSize32;
		}

		/// <summary>
		/// The full path to the current directory or file.
		/// </summary>
		/// <returns>the full name of the file or directory</returns>
		public string CurrentPath()
		{
			return this.tree.FullPath;
		}

		/// <summary>
		/// Indicates whether the current item is a directory
		/// </summary>
		/// <returns>True if it is a directory</returns>
		public bool IsDirectory()
		{
			return this.tree.IsDirectory;
		}

		/// <summary>
		/// Gets the current element as a directory, with error handling
		/// </summary>
		/// <returns>the current DirectoryItem or null on error</returns>
		public DirectoryItem GetDirectory()
		{
			// Exactly one of GetDirectory and GetFile returns non-null for the current entry.
			if (this.IsDirectory() == true)
			{
				return new DirectoryItem(this.CurrentPath());
			}
			return null;

			}
		/// <summary>
		/// Gets the current element as a FileItem, with error handling
		/// </summary>
		/// <returns>the current FileItem or null on error</returns>
		public FileItem GetFile()
		{
			if (this.IsDirectory() == false)
			{
				return new FileItem(this.CurrentPath());
			}
			return null;
		}
		/// <summary>
		/// Gets the last error that occured
		/// </summary>
		/// <returns>the last error</returns>
		public string LastError()
		{
			return this.tree.LastErrorText;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Begins iterating the directory tree rooted at the specified directory
		/// for a given BaseDir
		/// </summary>
		/// <returns>True if successful</returns>
		public bool StartSearch()
		{
			// Iteration must be started here before reading the current entry or calling Next.
			return this.tree.BeginIterate();
		}

		/// <summary>
		/// Advances the internal position to the next file or directory in the tree.
		/// Returns true if successful, or false if there are no more items in the
		/// iteration.
		/// </summary>
		/// <returns>True if successful</returns>
		public bool Next()
		{
			// Returns false once there are no more entries; Finished then reports true.
			return this.tree.AdvancePosition();
		}

		/// <summary>
		/// Saves the last error. This is useful for debugging when a method returns a failed status
		/// </summary>
		/// <param name="filePath">The file path of the file to save the error to</param>
		/// <returns>True for success</returns>
		public bool SaveLastError(string filePath)
		{
			return this.tree.SaveLastError(filePath);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// This is used to dispose of the powerful Chilkat object
		/// </summary>
		public void Dispose()
		{
			this.tree.Dispose();
		}
		#endregion
	}
}
