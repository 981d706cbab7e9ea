using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using Chilkat;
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
            Csv csv = new Csv { HasColumnNames = true };
            if (!csv.LoadFile(FilePath))
            {
                throw new FileNotFoundException(csv.LastErrorText, FilePath);
            }
            content = new DataTable();
            for (int column = 0; column < csv.NumColumns; column++)
            {
                content.Columns.Add(csv.GetColumnName(column).Trim());
            }
            for (int row = 0; row < csv.NumRows; row++)
            {
                content.Rows.Add(Enumerable.Range(0, content.Columns.Count).Select(column => (object)csv.GetCell(row, column)).ToArray());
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
    }
}
