/*
 * Takes exactly one path to an existing file, loads it through CsvFile with HasColumnNames set,
 * prints row and column counts and each column's name beside its cell in row 0, then zips the same
 * file beside itself. Any failure writes to standard error and returns 1; success returns 0.
 */
using System;
using System.IO;
using QuabeRa.Proxies;

namespace ProxiesExample
{
    /// <summary>
    /// Reads a CSV file with a heading row, prints its columns and first row, and zips it
    /// beside itself
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono ProxiesExample.exe <file.csv>");
                return 1;
            }
            if (!File.Exists(args[0]))
            {
                Console.Error.WriteLine("file not found: " + args[0]);
                return 1;
            }
            using (CsvFile csv = new CsvFile { HasColumnNames = true })
            {
                if (!csv.LoadFile(args[0]))
                {
                    Console.Error.WriteLine("cannot read " + args[0]);
                    return 1;
                }
                Console.WriteLine("{0} rows, {1} columns", csv.RowCount(), csv.ColumnCount());
                for (int col = 0; col < csv.ColumnCount(); col++)
                {
                    Console.WriteLine("{0} = {1}", csv.GetColumnName(col), csv.GetCellValue(0, col));
                }
            }
            ZipItem zip = new ZipItem();
            // ChangeExtension replaces only the last extension, so data/sales.csv gives
            // data/sales.zip.
            string archive = Path.ChangeExtension(args[0], ".zip");
            // The || stops at a failed AddFile, so CreateZip runs only once the file has been
            // added.
            if (!zip.AddFile(args[0]) || !zip.CreateZip(archive))
            {
                Console.Error.WriteLine("cannot write " + archive);
                return 1;
            }
            Console.WriteLine("zipped to " + archive);
            return 0;
        }
    }
}
