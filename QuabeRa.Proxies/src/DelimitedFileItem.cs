using System;
using System.Linq;

namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around the class CkCsv that can hold any delimited file
	/// </summary>
	public class DelimitedFileItem : IDisposable
	{
		#region Variables

		/** the file */
		string path;
		/// <summary>
		/// the file as a Chilkat object
		/// </summary>
		Chilkat.Csv csv = new Chilkat.Csv();

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the DelimitedFileItem class.
		/// </summary>
		/// <param name="filePath">The path to the file</param>
		public DelimitedFileItem(string filePath)
		{
			this.path = filePath;
			// The load result is discarded, so a missing or unreadable file still yields an
			// object; check RowQuantity or LastError afterwards.
			this.csv.LoadFile(filePath);
		}

		#endregion

		#region properties

		/// <summary>
		/// Gets and sets the flag indicating to remove unwanted or problematic whitespace
		/// from data
		/// </summary>
		public bool AutoTrim
		{
			get
			{
				// Trimming affects values parsed after it is set, so change it before
				// LoadFromString.
				return this.csv.AutoTrim;
			}
			set
			{
				this.csv.AutoTrim = value;
			}
		}

		/// <summary>
		/// Gets and sets the file delimiter character
		/// </summary>
		public string Delimiter
		{
			get
			{
				return this.csv.Delimiter;
			}
			set
			{
				// Changing the delimiter after a load affects only later loads and saves.
				this.csv.Delimiter = value;
			}
		}

		/// <summary>
		/// Gets and sets the flag indicating to treat the first row as a header
		/// </summary>
		public bool HasColumnName
		{
			get
			{
				return this.csv.HasColumnNames;
			}
			set
			{
				// Headers are decided when data is parsed, so set this before LoadFromString when
				// the first row is a header.
				this.csv.HasColumnNames = value;
			}
		}

		/// <summary>
		/// Gets the last error that occured when interacting with a object
		/// </summary>
		public string LastError
		{
			get
			{
				// Holds the text of the most recent Chilkat call only, so read it immediately
				// after a call returns false.
				return this.csv.LastErrorText;
			}
		}

		/// <summary>
		/// Gets the number of rows in the FileCSV Object
		/// </summary>
		public int RowQuantity
		{
			get
			{
				// When HasColumnName is true the heading row is not counted.
				return this.csv.NumRows;
			}
		}

		/// <summary>
		/// Gets the number of columns in the FileCSV Object
		/// </summary>
		public int ColumnQuantity
		{
			get
			{
				return this.csv.NumColumns;
			}
		}
		#endregion

		#region methods

		/// <summary>
		/// Imports delimited content as a string
		/// </summary>
		/// <param name="content">The delimited text to import</param>
		public void LoadFromString(string content)
		{
			// The load result is discarded here; check RowQuantity or LastError to see whether
			// parsing succeeded.
			this.csv.LoadFromString(content);
		}
		#region save

		/// <summary>
		/// Saves the current delimited file
		/// </summary>
		/// <param name="filePath">The file path to save to</param>
		/// <param name="addLineEnding">Boolean indicating if line endings should be added</param>
		/// <returns>True if successful</returns>
		public bool SaveFile(string filePath, bool addLineEnding)
		{
			// Crlf stays set on the shared Chilkat object, so every later save without the flag
			// keeps the last chosen line ending.
			this.csv.Crlf = addLineEnding;
			return this.SaveFile(filePath);
		}
		/// <summary>
		/// Saves the current delimited file
		/// </summary>
		/// <param name="filePath">The file path to save to</param>
		/// <returns>True if successful</returns>
		public bool SaveFile(string filePath)
		{
			return this.csv.SaveFile(filePath);
		}

		/// <summary>
		/// Saves the last error. This is useful for debugging when a method returns
		/// a failed status.
		/// </summary>
		/// <param name="filePath">The file path to save to</param>
		/// <returns>True if the save was successful </returns>
		public bool SaveLastError(string filePath)
		{
			// Writes LastError to a file, which helps debugging when no console is available.
			return this.csv.SaveLastError(filePath);
		}

		/// <summary>
		/// Returns the CSV in a string
		/// </summary>
		/// <returns>the CSV as a string</returns>
		public string SaveToString() 
		{
			return this.csv.SaveToString();
		}

		/// <summary>
		/// Returns the CSV in a string 
		/// </summary>
		/// <param name="addLineEnding">Boolean to indicate if line endings should be added</param>
		/// <returns>the CSV as a string</returns>
		public string SaveToString(bool addLineEnding)
		{
			// Like SaveFile, this changes Crlf for all later saves, not just this one.
			this.csv.Crlf = addLineEnding;
			return this.SaveToString();
		}

		#endregion

		#region Column Methods

		/// <summary>
		/// Deletes the column at the given index. The indexing is 0-based.
		/// </summary>
		/// <param name="index">the zero-based index of the column to delete.</param>
		/// <returns>the success (or failure) of the method call</returns>
		public bool DeleteColumn(int index)
		{
			return this.csv.DeleteColumn(index);
		}
		/// <summary>
		/// Deletes the column by the given name
		/// </summary>
		/// <param name="name">The name of the column to delete</param>
		/// <returns>the success (or failure) of the method call</returns>
		public bool DeleteColumn(string name)
		{
			return this.csv.DeleteColumnByName(name);
		}

		/// <summary>
		/// Sets the name of a given column. The indexing is 0-based.
		/// </summary>
		/// <param name="index">The zero-based index of the column to set the name of</param>
		/// <param name="name">The desired name of the column</param>
		/// <returns>the success (or failure) of the method call</returns>
		public bool SetColumnName(int index, string name)
		{
			return this.csv.SetColumnName(index, name);
		}

		/// <summary>
		/// Sorts the rows of the CSV by a given column. The row data is sorted but
		/// the column headings (if any) remain in their same positions.
		/// </summary>
		/// <param name="colName">the name of the column</param>
		/// <param name="ascending">If true sorts in ascending order, else it will sort
		/// data in descending order.</param>
		/// <param name="caseSensitive">Sets whether the sort is case sensitive or not.</param>
		/// <returns>the success (or failure) of the method call</returns>
		public bool SortByColumn(string colName, bool ascending, bool caseSensitive)
		{
			return this.csv.SortByColumn(colName, ascending, caseSensitive);
		}

		/// <summary>
		/// Returns the name of the column at a given index.
		/// </summary>
		/// <param name="index">the zero-based index of the column to get the name of</param>
		/// <returns>the name of the column at a given index</returns>
		public string GetColumnName(int index)
		{
			return this.csv.GetColumnName(index);
		}

		/// <summary>
		/// Returns the column index of the column with a given name.
		/// </summary>
		/// <param name="colName">String  -  the name of the column</param>
		/// <returns>Int  -  the index of the column with the given name</returns>
		public int GetColumnIndex(string colName)
		{
			// Returns the index that GetCell and SetCell take for the same column.
			return this.csv.GetIndex(colName);
		}
		#endregion

		#region Row Methods

		/// <summary>
		/// Deletes a row. The indexing is zero-based.
		/// </summary>
		/// <param name="index">the index of the row to delete</param>
		/// <returns>the success (or failure) of the method call</returns>
		public bool DeleteRow(int index)
		{
			return this.csv.DeleteRow(index);
		}
		
		#endregion

		#region Cell Methods

		/// <summary>
		/// Sets the value of the cell at the given row and column offset.
		/// </summary>
		/// <param name="row">the zero-based index of the row</param>
		/// <param name="col">the zero-based index of the column</param>
		/// <param name="content">the value to set</param>
		/// <returns>the success (or failure) of the method call</returns>
		public bool SetCell(int row, int col, string content)
		{
			return this.csv.SetCell(row, col, content);
		}

		/// <summary>
		/// Sets the value of a cell, given the row and column name
		/// </summary>
		/// <param name="row">the zero-based row index of the cell</param>
		/// <param name="colName">the name of the column</param>
		/// <param name="content">the value to set</param>
		/// <returns>the success (or failure) of the method call</returns>
		public bool SetCell(int row, string colName, string content)
		{
			return this.csv.SetCellByName(row, colName, content);
		}

		/// <summary>
		/// Returns the value of the indicated cell, given zero-based row and column.
		/// </summary>
		/// <param name="row">the zero-based row index value.</param>
		/// <param name="col">The index of the column of the cell</param>
		/// <returns>the value of the cell at the given row and column</returns>
		public string GetCell(int row, int col)
		{
			return this.csv.GetCell(row, col);
		}
		/// <summary>
		/// Gets the value of a cell of a given row and column.
		/// </summary>
		/// <param name="row">the row of the cell</param>
		/// <param name="colName">the name of the column</param>
		/// <returns>the value of a cell of a given row and column</returns>
		public string GetCell(int row, string colName)
		{
			// Lookup by name needs HasColumnName to have been true when the file was parsed.
			return this.csv.GetCellByName(row, colName);
		}
		#endregion

		#endregion

		#region Dispose
		/// <summary>
		/// disposes of the powerful chilkat file object
		/// </summary>
		public void Dispose()
		{
			this.csv.Dispose();
		}
		#endregion
	}
}
