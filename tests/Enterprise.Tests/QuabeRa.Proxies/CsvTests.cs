/*
 * Exercises the two delimited-text classes against small temporary files. CsvFile is tested on
 * loading quoted fields, editing, sorting and saving. DelimitedFileItem is tested on working by
 * column name and choosing its line ending. The last test checks that missing files, out-of-range
 * indexes and unknown column names return false or null instead of throwing.
 */
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    public class CsvTests
    {
        /// <summary>
        /// Three data rows follow the header. Bob's city has spaces around it, Ann's name holds a
        /// comma inside quotes, and carl's city holds doubled quotes. The reads expect these as
        /// Paris (trimmed), Smith, Ann and Rome "old".
        /// </summary>
        private const string People = "Name,City,Age\r\nbob, Paris ,41\r\n\"Smith, Ann\",Oslo,29\r\ncarl,\"Rome \"\"old\"\"\",35\r\n";

        [Fact]
        public void CsvFileReadsEditsSortsAndSavesAFile()
        {
            using (TempFolder folder = new TempFolder())
            using (CsvFile csv = new CsvFile { HasColumnNames = true })
            {
                Assert.True(csv.LoadFile(folder.File("people.csv", People)));
                Assert.Equal(3, csv.RowCount());
                Assert.Equal(3, csv.ColumnCount());
                Assert.Equal("City", csv.GetColumnName(1));
                Assert.Equal("Paris", csv.GetCellValue(0, 1));
                Assert.Equal("Smith, Ann", csv.GetCellValue(1, 0));
                Assert.Equal("Rome \"old\"", csv.GetCellValue(2, 1));

                csv.SetCellValue(0, "Age", "42");
                csv.SetCellValue(1, 2, "30");
                // Row 2's city is Rome. "^RO" matches it only when the last argument is false, so
                // true makes the match case-sensitive.
                Assert.True(csv.RowHasValue(2, "^RO", false));
                Assert.False(csv.RowHasValue(2, "^RO", true));

                // The saved result shows the order after this sort was Smith, Ann, then carl, then
                // bob: descending with case ignored. Deleting row 0 then removes Ann's row.
                csv.SortByColumn("Name", false);
                Assert.Equal("carl", csv.GetCellValue(1, 0));
                csv.DeleteRow(0);
                csv.DeleteColumn("City");
                string saved = folder.File("saved.csv");
                csv.SaveFile(saved);

                CsvFile reread = new CsvFile { HasColumnNames = true };
                Assert.True(reread.LoadFile(saved));
                // After the first row and the City column are removed, the round trip keeps the
                // earlier edit of 42 for bob. It writes CRLF line endings and needs no quoting.
                Assert.Equal("Name,Age\r\ncarl,35\r\nbob,42\r\n", reread.SaveToString());
            }
        }

        [Fact]
        public void DelimitedFileItemWorksByColumnNameAndSavesWithOrWithoutCrlf()
        {
            using (TempFolder folder = new TempFolder())
            using (DelimitedFileItem file = new DelimitedFileItem(folder.File("data.txt", "a;b\n1;2\n")))
            {
                // The constructor loads the file at once. Under the default settings both lines
                // count as rows.
                Assert.Equal(2, file.RowQuantity);
                file.Delimiter = ";";
                file.HasColumnName = true;
                // The delimiter and header flag are set before LoadFromString, which replaces the
                // file's content. With a header, row 0 is 7;seven.
                file.LoadFromString("id;name\n7;seven\n8;eight\n");
                Assert.Equal(1, file.GetColumnIndex("name"));
                Assert.Equal("eight", file.GetCell(1, "name"));
                Assert.True(file.SetCell(0, "name", "SEVEN"));
                Assert.True(file.SetColumnName(0, "key"));
                Assert.True(file.DeleteColumn(0));
                // SaveToString(false) keeps bare \n endings, while SaveFile with true writes \r\n,
                // as the read-back shows.
                Assert.Equal("name\nSEVEN\neight\n", file.SaveToString(false));
                Assert.True(file.SaveFile(folder.File("out.txt"), true));
                Assert.Equal("name\r\nSEVEN\r\neight\r\n", System.IO.File.ReadAllText(System.IO.Path.Combine(folder.Path, "out.txt")));
            }
        }

        [Fact]
        public void MissingFilesBadIndexesAndUnknownColumnsFail()
        {
            // A missing path gives zero rows and a non-empty LastError instead of an exception.
            using (DelimitedFileItem missing = new DelimitedFileItem("/no/such/file.csv"))
            {
                Assert.Equal(0, missing.RowQuantity);
                Assert.NotEmpty(missing.LastError);
                // With one row, x,y, loaded, out-of-range rows and columns and unknown names give
                // null or false.
                missing.LoadFromString("x,y\n");
                Assert.Null(missing.GetCell(3, 0));
                Assert.False(missing.DeleteRow(5));
                Assert.False(missing.DeleteColumn(9));
                Assert.False(missing.SortByColumn("nope", true, false));
                Assert.Null(missing.GetCell(0, "nope"));
            }
            Assert.False(new CsvFile().LoadFile("/no/such/file.csv"));
        }
    }
}
