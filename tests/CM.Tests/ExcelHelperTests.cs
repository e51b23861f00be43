/*
 * Round-trip tests for the DataTable-to-spreadsheet export: each test writes a table to a uniquely
 * named temp file, then reopens it with NPOI and compares every cell as text. Both .xlsx and .xls
 * are covered, along with the column-mapping overload, an unsupported extension and a wide .xls
 * sheet with long text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CM.Utils;
using NPOI.SS.UserModel;
using Xunit;

namespace CM.Tests
{
    public class ExcelHelperTests
    {
        /// <summary>
        /// Builds the two-row table the export tests share; its name "Clients" is what the plain
        /// overload is expected to use as the sheet name.
        /// </summary>
        private static DataTable Table()
        {
            var dt = new DataTable("Clients");
            dt.Columns.Add("CODE");
            dt.Columns.Add("NAME");
            dt.Columns.Add("AMOUNT", typeof(int));
            // AMOUNT is an int column, so these rows also check that numbers come back as text
            // cells.
            dt.Rows.Add("C001", "甲公司", 12);
            dt.Rows.Add("C002", "乙公司", 3);
            return dt;
        }

        //按行读回所有单元格文本
        private static List<string[]> ReadBack(string file, out string sheetName)
        {
            var lines = new List<string[]>();
            using (var fs = File.OpenRead(file))
            {
                // WorkbookFactory picks the .xls or .xlsx reader from the stream, so one reader
                // serves both formats.
                ISheet sheet = WorkbookFactory.Create(fs).GetSheetAt(0);
                sheetName = sheet.SheetName;
                for (int i = 0; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    // LastCellNum is one past the last cell index, so it is also the cell count of
                    // a row that starts at column 0.
                    var cells = new string[row.LastCellNum];
                    for (int j = 0; j < cells.Length; j++)
                    {
                        cells[j] = row.GetCell(j).StringCellValue;
                    }
                    lines.Add(cells);
                }
            }
            return lines;
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xls")]
        public void TableToExcel_WritesHeadersAndValues(string extension)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            ExcelHelper.TableToExcel(Table(), file);

            var lines = ReadBack(file, out string sheetName);
            Assert.Equal("Clients", sheetName);
            // The header row comes first, so data row N is read back as lines[N].
            Assert.Equal(new[] { "CODE", "NAME", "AMOUNT" }, lines[0]);
            Assert.Equal(new[] { "C001", "甲公司", "12" }, lines[1]);
            Assert.Equal(new[] { "C002", "乙公司", "3" }, lines[2]);
            Assert.Equal(3, lines.Count);
        }

        [Fact]
        public void TableToExcel_Mapping_TakesMappedColumnsInMappingOrder()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            // AMOUNT has no mapping, so it is left out of the sheet.
            var mapping = new Dictionary<string, string> { { "NAME", "客户名称" }, { "CODE", "客户编码" } };
            ExcelHelper.TableToExcel(Table(), mapping, file);

            var lines = ReadBack(file, out string sheetName);
            // With a mapping, the sheet is named "Sheet1" rather than after the table.
            Assert.Equal("Sheet1", sheetName);
            Assert.Equal(new[] { "客户名称", "客户编码" }, lines[0]);
            Assert.Equal(new[] { "甲公司", "C001" }, lines[1]);
            Assert.Equal(new[] { "乙公司", "C002" }, lines[2]);
        }

        [Fact]
        public void TableToExcel_UnknownExtension_WritesNothing()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            ExcelHelper.TableToExcel(Table(), file);
            // An extension other than .xls or .xlsx yields no file at all.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void TableToExcel_Xls_ManyCellsAndLongText()
        {
            var dt = new DataTable();
            for (int j = 0; j < 250; j++)
            {
                dt.Columns.Add("C" + j);
            }
            for (int i = 0; i < 20; i++)
            {
                // Only the first column gets the 300-character value; the other 249 stay empty.
                dt.Rows.Add(new object[] { new string('x', 300) });
            }
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            ExcelHelper.TableToExcel(dt, file);

            var lines = ReadBack(file, out string sheetName);
            // 21 lines means the header row plus all 20 data rows.
            Assert.Equal(21, lines.Count);
            Assert.Equal(new string('x', 300), lines[20][0]);
        }
    }
}
