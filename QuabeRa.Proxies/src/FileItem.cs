using System;
using System.IO;
using System.Globalization;

namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around the CkFileAccess class. This allows the usage of Async code
	/// functionality to not freeze a thread with extended file operations
	/// </summary>
	public class FileItem : IDisposable
	{
		#region variables

		/// <summary>
		/// The file info object
		/// </summary>
		private System.IO.FileInfo info;
		/// <summary>
		/// The file path
		/// </summary>
		private string filePath;
		/// <summary>
		/// The object that holds the methods to work with file objects
		/// </summary>
		private Chilkat.FileAccess access = new Chilkat.FileAccess();

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the FileItem class.
		/// </summary>
		/// <param name="file">The file</param>
		public FileItem(string file)
		{
			this.filePath = file;
			// FileInfo caches metadata when first read, so FileName and FileModified may not
			// reflect later changes made through this object.
			this.info = new System.IO.FileInfo(file);
		}
		#endregion

		#region file meta data

		/// <summary>
		/// Get the file name
		/// </summary>
		public string FileName
		{
			get
			{
				return this.info.Name;
			}
		}

		/// <summary>
		/// Gets the File Extension of the file
		/// </summary>
		public string FileExtension
		{
			get
			{
				return this.info.Extension;
			}
		}

		/// <summary>
		/// Returns the date the file was last modified
		/// </summary>
		public string FileModified
		{
			get
			{
				// The general short date-time pattern with the invariant culture gives the same
				// text on every machine, for example "03/14/2015 09:05".
				return this.info.LastWriteTime.ToString("g", DateTimeFormatInfo.InvariantInfo);
			}
		}

		/// <summary>
		/// Returns an error message related to opening the file
		/// </summary>
		/// <returns>The file open error</returns>
		public string FileOpenError()
		{
			return this.access.FileOpenErrorMsg;
		}

		/// <summary>
		/// Closes the file
		/// </summary>
		public void FileClose()
		{
			this.access.FileClose();
		}

		/// <summary>
		/// Gets the path of the file
		/// </summary>
		public string FilePath
		{
			get
			{
				return this.filePath;
			}
		}
		#endregion

		#region file methods

		/// <summary>
		/// Copies the file to the specified location
		/// </summary>
		/// <param name="newPath">the new file path</param>
		/// <param name="overwrite">A boolean value to indicate if the file should be overwritten if it exists</param>
		/// <returns>True on success</returns>
		public bool FileCopy(string newPath, bool overwrite)
		{
			bool failIfExists;
				// Chilkat takes a fail-if-exists flag, the opposite of overwrite, so the value is
				// inverted.
				if (overwrite == true)
				{
					failIfExists = false;
				}
				else { failIfExists = true; }
				return this.access.FileCopy(this.filePath, newPath, failIfExists);
			
		}

		/// <summary>
		/// Appends text to the opened file
		/// </summary>
		/// <param name="text">The text to submit to the opened file</param>
		/// <returns>True on success</returns>
		public bool AppendText(string text)
		{
			// Writes with the ANSI code page and needs the file opened first by OpenForAppend or
			// OpenForWrite.
			return this.access.AppendAnsi(text);
		}
		/// <summary>
		/// Appends the given text to the file using the given encoding
		/// </summary>
		/// <param name="text">Text to append to the file</param>
		/// <param name="charSet">Character encoding of the text (abstract away EBCDIC, UTF-16, UTF-8, UTF-32 with and withouth BOMs, ASCII. ANSI, MIME Character sets, etc)</param>
		/// <returns>True on success</returns>
		public bool AppendText(string text, string charSet)
		{
			return this.access.AppendText(text, charSet);
		}

		/// <summary>
		/// Deletes the file
		/// </summary>
		/// <returns>True on success</returns>
		public bool FileDelete()
		{
			// Any handle this object has open is closed first so that the delete is not blocked by
			// it.
			this.access.FileClose();
			return this.access.FileDelete(this.filePath);
		}
		/// <summary>
		/// Check to see if the file exists
		/// </summary>
		/// <param name="file">The file path to check</param>
		/// <returns>True if the file exists</returns>
		public static bool FileExists(string file)
		{
			return System.IO.File.Exists(file);
		}
		/// <summary>
		/// Renames the file
		/// </summary>
		/// <param name="newName">The new file name (include extension)</param>
		/// <returns>True if the move or rename occurs</returns>
		public bool FileRename(string newName)
		{
		  // A bare name stays in the file's folder; after a rename filePath and info name the new
		  // file.
		  bool renamed = this.access.FileRename(this.filePath, newName);
		  if (renamed)
		  {
			this.filePath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(this.filePath)), newName);
			this.info = new System.IO.FileInfo(this.filePath);
		  }
		  return renamed;
		}

		/// <summary>
		/// Gets the size of the given file.
		/// </summary>
		/// <returns>The size of the file in Int32 format. If the size is larger than 2GB, returns 2147483647</returns>
		public int FileSize()
		{
		  // The size is a 32-bit signed int, capped at 2147483647 for files over 2 GB.
		  return this.access.FileSize(this.filePath);
		}

		/// <summary>
		/// Opens the file for appending
		/// </summary>
		/// <returns>True if the file has been opened</returns>
		public bool OpenForAppend()
		{
		  return  this.access.OpenForAppend(this.filePath);
		}
		/// <summary>
		/// Opens the file a readable to the user
		/// </summary>
		/// <returns>True if the file has been opened</returns>
		public bool OpenForRead()
		{
			return this.access.OpenForRead(this.filePath);
		}

		/// <summary>
		/// Opens the file as read/writable
		/// </summary>
		/// <returns>True if the file was opened</returns>
		public bool OpenForReadWrite()
		{
		  return  this.access.OpenForReadWrite(this.filePath);
		}

		/// <summary>
		/// Open the file for writing
		/// </summary>
		/// <returns>True if the file has been opened</returns>
		public bool OpenForWrite()
		{
		  return  this.access.OpenForWrite(this.filePath);
		}

		/// <summary>
		/// Reads a binary file into a string that can be returned. Specific encoding options are required because
		/// many encodings might be used depending on the intent of the string
		/// </summary>
		/// <param name="encoding">The encoding to use (Base64, hex, etc)</param>
		/// <returns>A string that contains the contents of the file encoded as indicated</returns>
		public string ReadBinaryToString(string encoding)
		{
		  return  this.access.ReadBinaryToEncoded(this.filePath, encoding);
		}

		/// <summary>
		/// Gets the entire file as a string
		/// </summary>
		/// <param name="charSet">The character encoding to be used for returning the file as a string, will default to UTF-8 if none is present</param>
		/// <returns>A string containing the file as a string</returns>
		public string ReadTextFile(string charSet = null)
		{
			if (string.IsNullOrEmpty(charSet) == true)
			{
				// Null or empty charset falls back to UTF-8.
				charSet = "UTF-8";
			}
			return this.access.ReadEntireTextFile(this.filePath, charSet);
		}
		/// <summary>
		/// Allows a comparison of two files by utilizing the bytes contained within the files instead of just the path
		/// </summary>
		/// <param name="fileOne">The first file</param>
		/// <param name="fileTwo">The second file</param>
		/// <returns>Currently always false</returns>
		public static bool FileComparison(string fileOne, string fileTwo)
		{
			if (File.Exists(fileOne) == false || File.Exists(fileTwo) == false)
			{
				// Both paths must exist; otherwise a general Exception is thrown rather than a
				// false result.
				throw new Exception("Files not found");
			}
			using (new Chilkat.FileAccess())
			{
				// Once both files exist the result is always false, whatever their contents.
				return false;
			}
		}
		#endregion

		#region Static file methods

		/// <summary>
		/// Writes the given binary data to file
		/// </summary>
		/// <param name="filePath">The file to write to</param>
		/// <param name="content">The content to write to the file</param>
		/// <returns>True if the write is successful</returns>
		public static bool WriteFile(string filePath, byte[] content)
		{
			using (Chilkat.FileAccess access = new Chilkat.FileAccess())
			{
				return access.WriteEntireFile(filePath, content);
			}
		}

		/// <summary>
		/// Writes a string to a file with the given encoding 
		/// </summary>
		/// <param name="filePath">The file to write to</param>
		/// <param name="content">The string to write to file</param>
		///  <param name="charSet">The character set encoding (abstract away EBCDIC, UTF-16, UTF-8, UTF-32 with and withouth BOMs, ASCII. ANSI, MIME Character sets, etc), defaults to UTF-8</param>
		public static bool WriteFile(string filePath, string content, string charSet = null)
		{
			using (Chilkat.FileAccess access = new Chilkat.FileAccess())
			{
				if (string.IsNullOrEmpty(charSet) == true)
				{
					// Without a charset, UTF-8 is used; the final true asks for a BOM to be
					// written.
					return access.WriteEntireTextFile(filePath, content, "UTF-8", true);
				}
				return access.WriteEntireTextFile(filePath, content, charSet, true);
			}
		}

		/// <summary>
		/// Gets the data of a file
		/// </summary>
		/// <param name="filePath">The path of the file</param>
		/// <returns>A byte array containing the file contents</returns>
		public static byte[] GetFileData(string filePath)
		{
			// First the file must be read.
			byte[] fileData;

			using (Chilkat.FileAccess access = new Chilkat.FileAccess())
			{
				// reads the file
				fileData = access.ReadEntireFile(filePath);
			}
			return fileData;
		}
		/// <summary>
		/// Returns the current encoding of the file.
		/// </summary>
		/// <param name="filePath">The file to check the encoding of</param>
		/// <returns>The Encoding used for the text content of the file, null if the file does not exist</returns>
		public static System.Text.Encoding GetFileEncoding(string filePath)
		{
			// verify the file exists
			if (System.IO.File.Exists(filePath))
			{
				return Helper.EncodingHelper.DetectTextFileEncoding(filePath);
			}
			return null;
		}

		/// <summary>
		/// Gets the file encoding
		/// </summary>
		/// <param name="fileData">The byte[] of file data</param>
		/// <returns>the encoding</returns>
		public static System.Text.Encoding GetFileEncoding(byte[] fileData)
		{
			return Helper.EncodingHelper.DetectTextByteArrayEncoding(fileData);
		}

	   /// <summary>
	   /// Gets a string from fileData, using the default encoding
	   /// </summary>
	   /// <param name="fileData">The byte[] of File Data</param>
	   /// <returns>A string of the file data</returns>
		public static string GetStringFromBytes(byte[] fileData)
		{
			// Encoding.Default is the system ANSI code page on .NET Framework, so the result
			// varies by machine.
			return FileItem.GetStringFromBytes(fileData, System.Text.Encoding.Default.WebName);
		}

		/// <summary>
		/// Gets a string from an array of file bytes, allows the user to indicate the encoding to use when reading the content
		/// </summary>
		/// <param name="fileData">The array of bytes</param>
		/// <param name="defaultEncoding">The encoding to use to read the byte array</param>
		/// <returns>A string containing the contents of the byte array</returns>
		public static string GetStringFromBytes(byte[] fileData, string defaultEncoding)
		{
			// GetEncoding throws for an unknown encoding name.
			return Helper.EncodingHelper.GetStringFromByteArray(fileData, System.Text.Encoding.GetEncoding(defaultEncoding));
		}

		#endregion

		#region Dispose 

		/// <summary>
		/// Disposes of the wrapper objects
		/// </summary>
		public void Dispose()
		{
			this.info = null;
			// Any open handle is released through the Chilkat object; the wrapper should not be
			// used afterwards.
			this.access.Dispose();
		}
		#endregion
	}

}
