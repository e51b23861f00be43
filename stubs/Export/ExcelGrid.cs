// Stand-in for the maker's Export library (Export.ExcelGrid): writes the columns' headers and the ItemSource rows to .xlsx / .xls (NPOI) or .csv.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Export
{
    public class ExcelGrid
    {
        public List<ExcelGridTextColumn> Columns { get; } = new List<ExcelGridTextColumn>();
        public DataTable ItemSource { get; set; }

        //第二个参数调用方只传 null，不使用
        public void ToExcel(string file, object options = null)
        {
            //表头一行，之后每条数据一行
            var lines = new List<string[]> { Columns.Select(c => c.Header).ToArray() };
            if (ItemSource != null)
            {
                foreach (DataRow row in ItemSource.Rows)
                {
                    lines.Add(Columns.Select(c => c.Converter != null ? c.Converter(row[c.Path]) : Convert.ToString(row[c.Path])).ToArray());
                }
            }
            string extension = Path.GetExtension(file).ToLower();
            if (extension == ".csv")
            {
                File.WriteAllLines(file, lines.Select(l => string.Join(",", l.Select(Csv))), Encoding.Default);
                return;
            }
            IWorkbook workbook = extension == ".xls" ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("Sheet1");
            for (int i = 0; i < lines.Count; i++)
            {
                IRow r = sheet.CreateRow(i);
                for (int j = 0; j < lines[i].Length; j++)
                {
                    r.CreateCell(j).SetCellValue(lines[i][j]);
                }
            }
            for (int j = 0; j < Columns.Count; j++)
            {
                sheet.AutoSizeColumn(j);
            }
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
        }

        //含逗号、引号或换行的值加引号
        private static string Csv(string value)
        {
            if (value == null || value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
