/*
 * Reads Excel workbooks into DataTables and writes DataTables back out with NPOI, choosing the
 * .xls or .xlsx model from the file extension. ExcelToTable reads the first sheet, while
 * ExcelToTableArea reads every sheet and adds an area column; the three-argument ExcelToTable
 * picks one of them and then renames and reorders columns through a mapping. On the way out,
 * TableToExcel with a mapping does the reverse projection and hands the result to the two-argument
 * TableToExcel, which writes every value as text. GetValue turns each cell that is read into a
 * plain object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using NPOI;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using System.Text.RegularExpressions;

namespace CM.Utils
{
    class ExcelHelper
    {
        /// <summary>
        /// 将Excel文件数据导入dataTable返回,根据映射关系返回表
        /// </summary>
        public static DataTable ExcelToTable(string file, Dictionary<string, string> mapping, string type)
        {
            //先导入所有数据
            DataTable dataTable = new DataTable();
           // Only the exact string "Area" selects the all-sheets reader; any other type, including
           // null, reads the first sheet only.
           if(type == "Area")
           {
                dataTable = ExcelToTableArea(file);
           }else
           {
                dataTable = ExcelToTable(file);
           }
            //定义返回表
            DataTable exportTable = new DataTable();
            //根据mapping顺序读取对应的表头，写入返回表
            foreach (KeyValuePair<string, string> entry in mapping)
            {
                // Mapping keys are source header names and values are output column names, so the
                // values must be distinct. Output columns follow the dictionary's enumeration
                // order.
                exportTable.Columns.Add(new DataColumn(entry.Value));
            }
            //将导入数据mapping到返回数据
            //遍历导入的dataTable的每一行
            for (int j = 0; j < dataTable.Rows.Count; j++)
            {
                //存入返回表的新的一行
                DataRow rowData = exportTable.NewRow();
                //根据映射关系对mapping中的每一项进行赋值
                foreach (KeyValuePair<string, string> map in mapping)
                {
                    //判断是否存在key列
                    if(dataTable.Columns.Contains(map.Key))
                    {
                        //赋值
                        rowData[map.Value] = dataTable.Rows[j][map.Key];
                    }else
                    {
                        //生成客户余额所需勾选列特殊处理
                        if(map.Key == "IsSelected")
                        {
                            // A missing IsSelected source column is filled with the text "False"
                            // so the output keeps a selectable flag; other missing columns are
                            // left empty.
                            rowData[map.Value] = "False";
                        }else
                        {
                            rowData[map.Value] = null;
                        }
                    }  
                }
                exportTable.Rows.Add(rowData);//存入返回表
            }
            return exportTable;

        }
        /// <summary>
        /// 将Excel文件数据导入dataTable返回,默认返回所有
        /// </summary>
        public static DataTable ExcelToTable(string file)
        {
            // Returns null for extensions other than .xls and .xlsx. On any exception, such as a
            // missing file or two headers with the same text, it shows the message and returns
            // whatever has been read so far.
            DataTable dt = new DataTable();
            try {
                IWorkbook wb;
                //获取文件后缀
                string extension = System.IO.Path.GetExtension(file).ToLower();
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    //根据后缀获取信息
                    if (extension == ".xlsx")
                    {
                        wb = new XSSFWorkbook(fs);
                    }
                    else if (extension == ".xls")
                    {
                        wb = new HSSFWorkbook(fs);
                    }
                    else
                    {
                        wb = null;
                    }
                    if (wb == null)
                    {
                        return null;
                    }
                   //获取第一个sheet
                    ISheet sheet = wb.GetSheetAt(0);
                    //获取第一行列数
                    IRow headerRow = sheet.GetRow(sheet.FirstRowNum);
                    List<int> cols = new List<int>();
                    // The column count comes from the header row's LastCellNum. Blank header cells
                    // are named "column" plus their index, so a blank third header becomes
                    // column2.
                    for (int i = 0; i < headerRow.LastCellNum; i++)
                    {
                        object obj = GetValue(headerRow.GetCell(i));
                        if (obj == null || obj.ToString() == string.Empty)
                        {
                            dt.Columns.Add(new DataColumn(@"column" + i.ToString()));
                        }
                        else
                        {
                            dt.Columns.Add(new DataColumn(obj.ToString()));
                        }
                        cols.Add(i);
                    }
                    //遍历所有行
                    for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
                    {//跳过第一行
                        DataRow drNew = dt.NewRow();
                        bool hasValue = false;
                        foreach (int j in cols)
                        {
                            // Rows that are absent from the sheet, or too short, yield null cells
                            // through the null-conditional access instead of throwing.
                            drNew[j] = GetValue(sheet.GetRow(i)?.GetCell(j));
                            if (drNew[j] != null && drNew[j].ToString() != string.Empty)
                            {
                                hasValue = true;
                            }
                        }
                        // Rows with no non-empty cell are dropped, so blank lines between data
                        // rows do not appear in the table.
                        if (hasValue)
                        {
                            dt.Rows.Add(drNew);
                        }
                    }
                }
                return dt;
            }
            catch (Exception e) {
                System.Windows.MessageBox.Show(e.Message);
                return dt;
            }
           

        }

        /// <summary>
        /// 将Excel文件数据导入dataTable返回，特殊处理生成区域数据使用
        /// </summary>
        public static DataTable ExcelToTableArea(string file)
        {
            DataTable dt = new DataTable();
            try {
                // Like ExcelToTable but over every sheet. Only the first sheet's header defines
                // the columns, and the other sheets are read with the same column indexes.
                IWorkbook wb;
            //获取文件后缀
            string extension = System.IO.Path.GetExtension(file).ToLower();
            //存储表头
            List<int> cols = new List<int>();
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                //根据后缀获取信息
                if (extension == ".xlsx")
                {
                    wb = new XSSFWorkbook(fs);
                }
                else if (extension == ".xls")
                {
                    wb = new HSSFWorkbook(fs);
                }
                else
                {
                    wb = null;
                }
                if (wb == null)
                {
                    return null;
                }
                //循环遍历每个sheet
                foreach (ISheet sheet in wb)
                {
                    //获取sheet名称
                    string sheetName = sheet.SheetName;
                    //正则提取数字
                    string area = Regex.Replace(sheetName, "[^0-9]+", "");
                    //获取第一行列总数
                    IRow headerRow = sheet.GetRow(sheet.FirstRowNum);
                    //如果结果表还没有列
                    if (dt.Columns.Count == 0)
                    {
                        // Loops one past the last header cell to append the 分区 column at index
                        // LastCellNum; a four-cell header yields columns 0 to 3 plus 分区 at index
                        // 4.
                        for (int i = 0; i < headerRow.LastCellNum + 1; i++)
                        {
                            var obj = GetValue(headerRow.GetCell(i));
                            //判断添加分区
                            if (i == headerRow.LastCellNum)
                            {
                                dt.Columns.Add(new DataColumn("分区"));
                            }
                            else if (obj == null || obj.ToString() == string.Empty)
                            {
                                dt.Columns.Add(new DataColumn(@"column" + i.ToString()));
                            }
                            else
                            {
                                dt.Columns.Add(new DataColumn(obj.ToString()));
                            }
                            cols.Add(i);
                        }
                    }
                    //判断避免冗余行
                    if (sheet.LastRowNum > 0)
                    {
                        for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
                        {
                            //在dt中加入一空行
                            DataRow drNew = dt.NewRow();
                            bool hasValue = false;
                            //遍历该行所有列，最后一列为区，添加分区
                            foreach (int j in cols)
                            {
                                // The area goes into the column whose index equals this sheet's
                                // header cell count, so later sheets are expected to have the same
                                // header width as the first.
                                if (j == headerRow.LastCellNum)
                                {
                                    drNew[j] = area;
                                }
                                else
                                {
                                    drNew[j] = GetValue(sheet.GetRow(i)?.GetCell(j));
                                }
                                if (drNew[j] != null && drNew[j].ToString() != string.Empty)
                                {
                                    hasValue = true;
                                }
                            }
                            //该空行添加了数据，则加入所有数据中
                            if (hasValue)
                            {
                                dt.Rows.Add(drNew);
                            }
                        }
                    }
                }
            }
            return dt;
            }
            catch (Exception es) {
                System.Windows.MessageBox.Show(es.Message);
                return dt;
            }
           
        }

        /// <summary>
        /// 将DataTable中的数据导出到Excel中,并根据数据生成映射，导出
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="mapping">表头映射关系</param>
        /// <param name="file">写入路径</param>
        public static void TableToExcel(DataTable dt, Dictionary<string, string> mapping, string file)
        {
            // Keys name columns in dt and values become the exported headers, in dictionary order.
            // A key with no matching column in dt makes the row indexer throw.
            DataTable exportTable = new DataTable();
            //根据mapping排序加入表头
            foreach (KeyValuePair<string, string> entry in mapping)
            {
                exportTable.Columns.Add(new DataColumn(entry.Value));
            }
            //遍历所有数据行，按照顺序添加数据
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                DataRow rowData = exportTable.NewRow();
                foreach (KeyValuePair<string, string> map in mapping)
                {
                    rowData[map.Value] = dt.Rows[j][map.Key];
                }
                exportTable.Rows.Add(rowData);
            }
            TableToExcel(exportTable, file);
        }

        /// <summary>
        /// 将DataTable中的数据导出到Excel中
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="file">写入路径</param>
        public static void TableToExcel(DataTable dt, string file)
        {
            //创建对象
            IWorkbook workbook;
            //获取文件后缀
            string extension = System.IO.Path.GetExtension(file).ToLower();
            // Extensions other than .xls and .xlsx return without writing anything and without an
            // error.
            if (extension == ".xlsx")
            {
                workbook = new XSSFWorkbook();
            }
            else if (extension == ".xls")
            {
                workbook = new HSSFWorkbook();
            }
            else
            {
                workbook = null;
            }
            if (workbook == null)
            {
                return;
            }
            // The sheet is named after dt.TableName, or Sheet1 when the table has no name.
            ISheet sheet = string.IsNullOrEmpty(dt.TableName) ? workbook.CreateSheet("Sheet1") : workbook.CreateSheet(dt.TableName);

            //生成列名
            IRow headerRow = sheet.CreateRow(0);
            // Header text goes in row 0 and data starts at row 1, matching the readers above,
            // which treat the first row as headers.
            for (int i = 0; i < dt.Columns.Count; ++i)
            {
                ICell cell = headerRow.CreateCell(i);
                cell.SetCellValue(dt.Columns[i].ColumnName);
            }
            //创建单元格格式
            ICellStyle cellStyle = workbook.CreateCellStyle(); 
            //对单元格的格式初始化
            IFont font = workbook.CreateFont(); 
            // One style object is created and shared by every data cell instead of one per cell.
            font.FontHeightInPoints = 12;
            //12号字体
            cellStyle.SetFont(font);
            //将字体格式导入
            //生成每个表格成员
            for (int i = 0; i < dt.Rows.Count; ++i)
            {
                //先构造每行
                IRow dataRow = sheet.CreateRow(i + 1);
                //再生成每个单元格
                for (int j = 0; j < dt.Columns.Count; ++j)
                //对单元格进行修改以及格式化
                {
                    ICell dataCell = dataRow.CreateCell(j);
                    // Every value is written as text through ToString, so numbers and booleans
                    // come out as strings and DBNull as an empty string.
                    dataCell.SetCellValue(dt.Rows[i][j].ToString());
                    //源程序会把格式默认继承表头，下面语句消除省事儿了 
                    dataRow.Cells[j].CellStyle = cellStyle; 
                    // Column width is recalculated for every cell written. AutoSizeColumn sets a
                    // first estimate, and GetColumnWidth, measured in 1/256 of a character, is
                    // divided by 256 to get characters.
                    sheet.AutoSizeColumn(j);
                    //开始匹配单元格宽度 
                    int width = (int)sheet.GetColumnWidth(j) / 256;
                //获取表格每一列的宽度
                //下面会迭代比较宽度
                    for (int rowNum = 1; rowNum <= sheet.LastRowNum; rowNum++)
                //对于插入的每一行
                {
                    // Scans every row written so far, creating an empty row if one is missing, and
                    // keeps the longest text in column j. Because this runs inside the per-cell
                    // loop, each later row rescans all the earlier ones.
                    IRow currentRow;
                //处理当前行 
                if (sheet.GetRow(rowNum) == null)
                    //    判断当前行是否为空
                {
                    currentRow = sheet.CreateRow(rowNum);
                }
                else
                //    如果不为空，添加到现在的末尾
                {
                    currentRow = sheet.GetRow(rowNum);
                }
                if (currentRow.GetCell(j) != null)
                //如果前面创造了该列，则进入迭代比较环节
                {
                    //获取当前元素
                    ICell currentCell = currentRow.GetCell(j);
                    // Length is the byte count in the system default encoding, so a character that
                    // needs more than one byte counts as more than one character.
                    int length = Encoding.Default.GetBytes(currentCell.ToString()).Length;
                    //  获得的字符串长度
                    if (width < length)
                    {
                        width = length;
                    }
                    //forfor循环迭代到最后，获得长度最长的值，保证该列可以完全加载
                } 
                }
                // Converts characters back to width units at 270 per character, capped at 255 *
                // 256, the largest width SetColumnWidth accepts; a 10-byte longest value gives
                // 2700.
                sheet.SetColumnWidth(j, Math.Min(width * 270, 255 * 256));
                //处理之后，重新赋值 
                    }
            }
            //获取数据 
            MemoryStream ms = new MemoryStream();
            //构造可扩充内存流 
            workbook.Write(ms);
            //数据传入Ms 
            byte[] data = ms.ToArray();
            //转化为字节数组 
            //创建 
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                // The workbook is serialized to memory first and then written to the file in one
                // call, and FileMode.Create replaces any existing file.
                fs.Write(data, 0, data.Length);
                //数据导出到相关路径
                fs.Flush();
                //清空缓冲区
            }
        }
        //得到对应的值
        private static object GetValue(ICell cell)
        {
            // Returns a plain value for each cell type: null for a missing or blank cell, a bool,
            // a double for numbers (date cells included, since no date check is made), a string,
            // or the byte error code.
            if (cell == null)
                return null;
            switch (cell.CellType)
            {
                case CellType.Blank:
                    return null;
                //空值
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Numeric:
                    return cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                //字符串
                case CellType.Error:
                    return cell.ErrorCellValue;
                default:
                    // Any other type, such as a formula cell, gives its formula text with a
                    // leading = instead of a computed result.
                    return "=" + cell.CellFormula;
            }
        }
    }
}
