// Stand-in for Chilkat: a delimited table (CSV) held in memory, loaded from and saved to files and strings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Chilkat
{
    public class Csv : ComponentBase
    {
        private List<string> columnNames = new List<string>();
        private List<List<string>> rows = new List<List<string>>();

        public bool AutoTrim { get; set; }

        public bool Crlf { get; set; } = true;

        public string Delimiter { get; set; } = ",";

        public bool HasColumnNames { get; set; }

        public int NumRows
        {
            get { return rows.Count; }
        }

        public int NumColumns
        {
            get { return HasColumnNames ? columnNames.Count : rows.Select(r => r.Count).DefaultIfEmpty(0).Max(); }
        }

        #region Load and save

        public bool LoadFile(string path)
        {
            if (!File.Exists(path))
            {
                return Fail("File not found: " + path);
            }
            return LoadFromString(File.ReadAllText(path));
        }

        public bool LoadFromString(string text)
        {
            List<List<string>> parsed = Parse(text ?? string.Empty);
            columnNames = new List<string>();
            if (HasColumnNames && parsed.Count > 0)
            {
                columnNames = parsed[0];
                parsed.RemoveAt(0);
            }
            rows = parsed;
            LastErrorText = string.Empty;
            return true;
        }

        public bool SaveFile(string path)
        {
            return Try(() => File.WriteAllText(path, SaveToString()));
        }

        public string SaveToString()
        {
            string newLine = Crlf ? "\r\n" : "\n";
            StringBuilder text = new StringBuilder();
            IEnumerable<List<string>> all = HasColumnNames ? new[] { columnNames }.Concat(rows) : rows;
            foreach (List<string> row in all)
            {
                text.Append(string.Join(Delimiter, row.Select(Quote))).Append(newLine);
            }
            return text.ToString();
        }

        private string Quote(string cell)
        {
            cell = cell ?? string.Empty;
            if (cell.Contains(Delimiter) || cell.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
            {
                return "\"" + cell.Replace("\"", "\"\"") + "\"";
            }
            return cell;
        }

        private List<List<string>> Parse(string text)
        {
            List<List<string>> result = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            bool rowStarted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        cell.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        cell.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                    rowStarted = true;
                }
                else if (string.CompareOrdinal(text, i, Delimiter, 0, Delimiter.Length) == 0)
                {
                    row.Add(TakeCell(cell));
                    i += Delimiter.Length - 1;
                    rowStarted = true;
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                    if (rowStarted || cell.Length > 0)
                    {
                        row.Add(TakeCell(cell));
                        result.Add(row);
                    }
                    row = new List<string>();
                    rowStarted = false;
                }
                else
                {
                    cell.Append(c);
                    rowStarted = true;
                }
            }
            if (rowStarted || cell.Length > 0)
            {
                row.Add(TakeCell(cell));
                result.Add(row);
            }
            return result;
        }

        private string TakeCell(StringBuilder cell)
        {
            string value = cell.ToString();
            cell.Clear();
            return AutoTrim ? value.Trim() : value;
        }

        #endregion

        #region Columns

        public string GetColumnName(int index)
        {
            if (index < 0)
            {
                return null;
            }
            if (HasColumnNames)
            {
                return index < columnNames.Count ? columnNames[index] : null;
            }
            // Without a heading row a column is named by its spreadsheet letters: A, B, ... Z, AA.
            string name = string.Empty;
            for (int n = index + 1; n > 0; n = (n - 1) / 26)
            {
                name = (char)('A' + (n - 1) % 26) + name;
            }
            return name;
        }

        public int GetIndex(string columnName)
        {
            return columnNames.IndexOf(columnName);
        }

        public bool SetColumnName(int index, string name)
        {
            if (index < 0)
            {
                return Fail("Column index out of range.");
            }
            while (columnNames.Count <= index)
            {
                columnNames.Add(string.Empty);
            }
            columnNames[index] = name;
            return true;
        }

        public bool DeleteColumn(int index)
        {
            if (index < 0 || index >= NumColumns)
            {
                return Fail("Column index out of range.");
            }
            if (index < columnNames.Count)
            {
                columnNames.RemoveAt(index);
            }
            foreach (List<string> row in rows.Where(r => index < r.Count))
            {
                row.RemoveAt(index);
            }
            return true;
        }

        public bool DeleteColumnByName(string columnName)
        {
            int index = GetIndex(columnName);
            return index < 0 ? Fail("No column named " + columnName) : DeleteColumn(index);
        }

        public bool SortByColumn(string columnName, bool ascending, bool caseSensitive)
        {
            int index = GetIndex(columnName);
            if (index < 0)
            {
                return Fail("No column named " + columnName);
            }
            StringComparer comparer = caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;
            Func<List<string>, string> key = r => index < r.Count ? r[index] : string.Empty;
            rows = (ascending ? rows.OrderBy(key, comparer) : rows.OrderByDescending(key, comparer)).ToList();
            return true;
        }

        #endregion

        #region Rows and cells

        public bool DeleteRow(int row)
        {
            if (row < 0 || row >= rows.Count)
            {
                return Fail("Row index out of range.");
            }
            rows.RemoveAt(row);
            return true;
        }

        public bool RowMatches(int row, string pattern, bool caseSensitive)
        {
            if (row < 0 || row >= rows.Count)
            {
                return Fail("Row index out of range.");
            }
            RegexOptions options = caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
            // In this stub the pattern is a .NET regular expression that may match anywhere in any
            // cell. The library's RowMatches takes a wildcard pattern with *, so *abc* works there
            // but is not a valid expression here.
            return rows[row].Any(cell => Regex.IsMatch(cell, pattern, options));
        }

        public string GetCell(int row, int col)
        {
            if (row < 0 || row >= rows.Count || col < 0 || col >= rows[row].Count)
            {
                Fail("Cell index out of range.");
                return null;
            }
            return rows[row][col];
        }

        public string GetCellByName(int row, string columnName)
        {
            int index = GetIndex(columnName);
            if (index < 0)
            {
                Fail("No column named " + columnName);
                return null;
            }
            return GetCell(row, index);
        }

        public bool SetCell(int row, int col, string value)
        {
            if (row < 0 || col < 0)
            {
                return Fail("Cell index out of range.");
            }
            while (rows.Count <= row)
            {
                rows.Add(new List<string>());
            }
            while (rows[row].Count <= col)
            {
                rows[row].Add(string.Empty);
            }
            rows[row][col] = value;
            return true;
        }

        public bool SetCellByName(int row, string columnName, string value)
        {
            int index = GetIndex(columnName);
            return index < 0 ? Fail("No column named " + columnName) : SetCell(row, index, value);
        }

        #endregion
    }
}
