using System;
using System.Linq;

namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around the class CkCsv
	/// </summary>
	public class CsvFile : IDisposable
	{
		#region variables


		Chilkat.Csv csv = new Chilkat.Csv();

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the CsvFile class. This component is used for
		/// processing CSV files (Comma-Separate-Value) files. CSV files are often
		/// exported or imported by database programs and spreadsheet programs.
		/// </summary>
		public CsvFile()
		{
			// Trimming is turned on for every CsvFile, so leading and trailing whitespace in cells
			// is removed on load unless a caller turns it off on the underlying object.
			csv.AutoTrim = true;
		}

		#endregion

		#region Methods


		#region Load Methods


		/// <summary>
		/// Loads a CSV file
		/// </summary>
		/// <param name="path">The path to the CSV file</param>
		/// <returns>True for sucess</returns>
		public bool LoadFile(string path)
		{
			// Returns the Chilkat result unchanged; false means the load failed and the previous
			// content should not be relied upon.
			return this.csv.LoadFile(path);
		}

		/// <summary>
		/// Loads CSV from a string
		/// </summary>
		/// <param name="value">The CSV to load</param>
		/// <returns>True for success</returns>
		public bool LoadFromString(string value)
		{
		  return  this.csv.LoadFromString(value);
		  
		}
		#endregion

		#region Save Methods

		/// <summary>
		/// Saves a CSV file to disk
		/// </summary>
		/// <param name="path">The path to where the file should be saved</param>
		/// <returns>True if successful</returns>
		public bool SaveFile(string path)
		{
			return this.csv.SaveFile(path);
		}

		/// <summary>
		/// Saves a CSV object to string
		/// </summary>
		/// <returns>the converted csv</returns>
		public string SaveToString()
		{
			return this.csv.SaveToString();
		}
		#endregion

		#region Column Methods


		/// <summary>
		/// Returns the number of columns of data in the CSV.
		/// </summary>
		/// <returns>the count of columns in the CSV</returns>
        public int ColumnCount()
        {
            // Column and row counts depend on HasColumnNames and Delimiter, so set those before
            // loading.
            return this.csv.NumColumns;
        }

		/// <summary>
		/// The name of the specified column. If no column names are used, then
		/// therequested column name is automatically an Excel-style column letter
		/// which is a function of the column index.
		/// </summary>
		/// <param name="index">the zero-based index of the column to get the name of</param>
		/// <returns>the name of the column</returns>
        public string GetColumnName(int index)
        {
            return this.csv.GetColumnName(index);
        }

		/// <summary>
		/// Deletes a column by index. The indexing is zero-based.
		/// </summary>
		/// <param name="index">Int  -  the index of the column to delete</param>
        public void DeleteColumn(int index)
        {
            // The Chilkat result is discarded; an index out of range fails silently.
            this.csv.DeleteColumn(index);
        }

		 /// <summary>
		 /// Deletes a column by column name.
		 /// </summary>
		 /// <param name="columnName">String  -  the name of the column</param>
        public void DeleteColumn(string columnName)
        {
            this.csv.DeleteColumnByName(columnName);
        }

		/// <summary>
		/// Sets the name of a column. The indexing is zero-based.
		/// </summary>
		/// <param name="index">the zero-based index of the column to set the name of</param>
		/// <param name="name">the desired name of the column</param>
        public void SetColumnName(int index, string name)
        {
            this.csv.SetColumnName(index, name);
        }

		/// <summary>
		/// Indicates if the file has column names
		/// </summary>
        public bool HasColumnNames
        {
            get { return this.csv.HasColumnNames; }
            // Set this before LoadFile or LoadFromString so the first row is read as headings
            // rather than data.
            set { this.csv.HasColumnNames = value; }
        }
		/// <summary>
		/// Sorts the rows of the CSV by a given column. The row data is sorted but the
		/// column headings (if any) remain in their same positions.
		/// </summary>
		/// <param name="columnName">the name of the column</param>
		/// <param name="ascending">if true, sorts into ascending order. Otherwise sorts into descending order.</param>
		/// <param name="caseSensitive">Indicates whether the sort is case sensitive or not.</param>
        public void SortByColumn(string columnName, bool ascending = true, bool caseSensitive = false)
        {
            // Only the rows move; a heading row kept by HasColumnNames stays first.
            this.csv.SortByColumn(columnName, ascending, caseSensitive);
        }
		/// <summary>
		/// A string containing the delimiter that separates column data in the CSV.
		/// Example settings are ",", which is the typical comma-separated value format.
		/// ";" semicolon-separated, ":" colon-separated, and "|" is vertical-line
		/// delimited.
		/// </summary>
		public string Delimiter
        {
            get { return this.csv.Delimiter; }
            // Set this before loading; data already parsed is not re-split when the delimiter
            // changes.
            set { this.csv.Delimiter = value; }
        }

		#endregion

		#region Row Methods

		/// <summary>
		/// Returns the number of rows in the CSV.
		/// </summary>
		/// <returns>the count of rows</returns>
        public int RowCount()
        {
            return this.csv.NumRows; 
        }

		/// <summary>
		/// Deletes a row. The indexing is zero-based.
		/// </summary>
		/// <param name="row">Int  - the row to be deleted</param>
        public void DeleteRow(int row)
        {
            this.csv.DeleteRow(row);
        }

		/// <summary>
		/// Returns true if a row matches by checking a REGEX pattern against each
		/// column value.
		/// </summary>
		/// <param name="row">the zero-based index of the row to check</param>
		/// <param name="pattern">the regular expression</param>
		/// <param name="caseSensitive">True for case sensitive</param>
		/// <returns>True if the row has a matching piece of data, otherwise false</returns>
        public bool RowHasValue(int row, string pattern, bool caseSensitive = false)
        {
            // The pattern is tested against each cell of the row; a single matching cell makes the
            // whole row match.
            return this.csv.RowMatches(row, pattern, caseSensitive);
        }
		#endregion

		#region cell Methods

		/// <summary>
		/// Returns the value in a specific cell.
		/// </summary>
		/// <param name="row">An integer, zero-based index of the row containing
		/// the cell.</param>
		/// <param name="col">An integer, zero-based index of the
		/// column containing the cell.</param>
		/// <returns>The value in a specific cell.</returns>
        public string GetCellValue(int row, int col)
        {
            return this.csv.GetCell(row, col);
        }

		/// <summary>
		/// Sets the value of a specific cell.
		/// </summary>
		/// <param name="row">An integer, zero-based index of the row in the single
		/// column that is being updated.</param>
		/// <param name="columnName">A string, the name of the column.</param>
		/// <param name="value">A string, the new value to set in the cell.</param>
        public void SetCellValue(int row, string columnName, string value)
        {
            // Finding a column by name needs a heading row, so HasColumnNames must be true when
            // the data is loaded.
            this.csv.SetCellByName(row, columnName, value);
        }

		/// <summary>
		/// Sets the value of a specific cell.
		/// </summary>
		/// <param name="row">An integer, zero-based index of the row in the single
		/// column that is being updated.</param>
		/// <param name="col">An integer, zero-based index of the column in which
		/// the cell should be updated.</param>
		/// <param name="value">A string value with will be updated the cell.</param>
        public void SetCellValue(int row, int col, string value)
        {
            this.csv.SetCell(row, col, value);
        }

		#endregion

		#endregion

		#region Dispose

		/// <summary>
		/// Disposes of the powerful Chilkat object
		/// </summary>
		public void Dispose()
        {
            // The Chilkat object is released here and any later call on this wrapper uses a
            // disposed object.
            this.csv.Dispose();
        }

		#endregion

	}
}
