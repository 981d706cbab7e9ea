using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using QuabeRa.Import.BusinessObjects;

namespace QuabeRa.Import.ViewModels
{
    /// <summary>
    /// Reads a CSV file (a header row, then one row a record, fields separated by commas and
    /// quoted with double quotes where needed) and makes records of a class from its rows, through
    /// an import template's column map
    /// </summary>
    public class ImportHelper
    {
        private readonly Type classType;
        private readonly Session session;
        private readonly Dictionary<string, string> fieldMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private DataTable content;

        public ImportHelper(Type classType, Session session)
        {
            this.classType = classType;
            this.session = session;
        }

        public string FilePath { get; set; }

        public void SetTemplate(ImportTemplateObject template)
        {
            fieldMap.Clear();
            foreach (string[] pair in (template.FieldMap ?? "").Split('\n').Select(l => l.Split('=')).Where(p => p.Length == 2))
            {
                fieldMap[pair[0].Trim()] = pair[1].Trim();
            }
        }

        /// <summary>
        /// The file's rows, a column a header field
        /// </summary>
        public DataTable GetFileContent()
        {
            content = new DataTable();
            List<List<string>> rows = Parse(File.ReadAllText(FilePath));
            foreach (string header in rows.Count > 0 ? rows[0] : new List<string>())
            {
                content.Columns.Add(header.Trim());
            }
            foreach (List<string> row in rows.Skip(1).Where(r => r.Count > 1 || r[0].Length > 0))
            {
                content.Rows.Add(row.Take(content.Columns.Count).Cast<object>().ToArray());
            }
            return content;
        }

        /// <summary>
        /// A new record of the class in the session, with the row's fields in the properties the
        /// columns map to, each converted to the property's type; columns of no property are left
        /// out
        /// </summary>
        public object CreateObject(int row)
        {
            object record = Activator.CreateInstance(classType, session);
            foreach (DataColumn column in content.Columns)
            {
                string name;
                var property = classType.GetProperty(fieldMap.TryGetValue(column.ColumnName, out name) ? name : column.ColumnName);
                object value = content.Rows[row][column];
                if (property != null && property.CanWrite && value is string)
                {
                    property.SetValue(record, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString((string)value), null);
                }
            }
            return record;
        }

        private static List<List<string>> Parse(string text)
        {
            List<List<string>> rows = new List<List<string>> { new List<string>() };
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append(c);
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',' || c == '\n')
                {
                    rows[rows.Count - 1].Add(field.ToString());
                    field.Clear();
                    if (c == '\n')
                    {
                        rows.Add(new List<string>());
                    }
                }
                else if (c != '\r')
                {
                    field.Append(c);
                }
            }
            rows[rows.Count - 1].Add(field.ToString());
            return rows;
        }
    }
}
