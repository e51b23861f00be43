/*
 * Export and import helpers for WPF screens that work through file dialogs and message boxes.
 * ToCSV writes a DataTable as comma-separated text itself. The DataTable overload of ToExcel picks
 * the rows whose IsSelected column is true, or all rows after confirmation, wraps them in an
 * ExcelGrid and passes it to the ExcelGrid overload, which asks for a path and writes the file.
 * ImportExcel and the two DownloadTemplate methods cover reading a workbook through ExcelHelper,
 * saving a column-only grid, and copying a template file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using Core.Proxy;
using Export;
using Microsoft.Win32;

namespace CM.Utils
{
    public class ExportUtils
    {
        /// <summary>
        /// DataTable 导出到csv
        /// </summary>
        public static bool ToCSV(DataTable dt, string fullFileName)
        {
            string defaultFileName = "";
            if (!string.IsNullOrWhiteSpace(fullFileName))
            {
                // A non-blank name gets a timestamp suffix, so "Orders" is offered as "Orders-"
                // followed by yyyyMMddHHmmss; a blank name leaves the dialog's file name empty.
                defaultFileName = fullFileName + "-" + DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            //打开对话框
            SaveFileDialog dlg = new SaveFileDialog()
            {
                FileName = defaultFileName,
                DefaultExt = "csv",
                Filter = "CSV文件 | *.csv",
                AddExtension = true,
                RestoreDirectory = true
            };
            // Returns false when the dialog is cancelled, when the chosen name is blank, or when
            // writing throws; it returns true only after the file has been written.
            if (dlg.ShowDialog() == true)
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(dlg.FileName))
                    {
                        // FileMode.Create overwrites an existing file. Encoding.Default is used,
                        // so the byte encoding depends on the runtime and system settings rather
                        // than being fixed.
                        using (FileStream stream = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write))
                        using (StreamWriter streamWriter = new StreamWriter(stream, System.Text.Encoding.Default))
                        {
                            // lastColumn is the index of the last exported column, after which no
                            // comma is written. With columns A, B, IsSelected, Count is 3 and
                            // IsSelected is at index 2, so lastColumn is 1 and the header becomes
                            // A,B. When IsSelected is absent, IndexOf gives -1 and lastColumn is
                            // Count - 1. With A, IsSelected, B it stays 2, so A gets a comma and B
                            // does not.
                            string data = "";
                            //最后一个导出的列，其后不再加逗号
                            int lastColumn = dt.Columns.IndexOf("IsSelected") == dt.Columns.Count - 1 ? dt.Columns.Count - 2 : dt.Columns.Count - 1;
                            //写出列名称
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                //判断是否需要导出数据行
                                if (dt.Columns[i].ColumnName != "IsSelected")
                                {
                                    data += dt.Columns[i].ColumnName;
                                    if (i < lastColumn)
                                    {
                                        data += ",";
                                    }
                                }
                            }
                            streamWriter.WriteLine(data);
                            //写出数据
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                data = "";
                                for (int j = 0; j < dt.Columns.Count; j++)
                                {
                                    //判断是否需要导出数据行
                                    if (dt.Columns[j].ColumnName != "IsSelected")
                                    {
                                        // DBNull.Value converts to an empty string, so null cells
                                        // become empty fields. Values containing a comma, quote,
                                        // CR or LF are wrapped in quotes with inner quotes
                                        // doubled, so a"b becomes "a""b".
                                        string value = dt.Rows[i][j].ToString();
                                        //含逗号、引号或换行的值加引号
                                        data += value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
                                        if (j < lastColumn)
                                        {
                                            data += ",";
                                        }
                                    }
                                }
                                streamWriter.WriteLine(data);
                            }
                        }
                        // The using blocks have closed by now, so the file is flushed and released
                        // before the user is offered the chance to open it.
                        if (MessageBox.Show(Language.Get("Lang.ExportCompletedOpenNow"), Language.Get("Lang.Title.Alert"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Process.Start(dlg.FileName);
                        }
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.Get("Lang.ExportFailed") + ":" + ex.Message);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 导出到excel
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="columns">列</param>
        /// <param name="defaultFileName">文件名前缀</param>
        public static void ToExcel(DataTable dt, List<ExcelGridTextColumn> columns, string defaultFileName)
        {
            if (dt == null || dt.Rows.Count == 0)
            {   //检查是否有数据
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                return;
            }
            try
            {   //构建表格数据
                // Needs a boolean IsSelected column. If the table lacks it, Select throws and the
                // catch below reports the error.
                var data = dt.Select("IsSelected = True");
                var excelGrid = new ExcelGrid();
                excelGrid.Columns.AddRange(columns);
                if (data.Length == 0)
                {   //如果没选择，则询问是否导出全部数据
                    var result = MessageBox.Show(Language.Get("Lang.ConfirmExportAll"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        excelGrid.ItemSource = dt;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Clone copies only the schema, so the grid gets a new table holding just the
                    // selected rows, copied in with OverwriteChanges.
                    excelGrid.ItemSource = dt.Clone();
                    data.CopyToDataTable(excelGrid.ItemSource, LoadOption.OverwriteChanges);
                }
                // Exceptions from the dialog or the Excel writer surface here and are caught
                // below, since the ExcelGrid overload does not catch them itself.
                ExportUtils.ToExcel(excelGrid, defaultFileName);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(Language.Get("Lang.ExportFailed") + ":" + Language.Get("Lang.CloseFile") + ":" + ex.Message);
                return;
            }
        }

        public static void ToExcel(ExcelGrid excelGrid, string defaultFileName)
        {
            //打开对话框
            string defaultfileName = "";
            if (!string.IsNullOrWhiteSpace(defaultFileName))
            {
                defaultfileName = defaultFileName + "-" + DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            SaveFileDialog dlg = new SaveFileDialog() { FileName = defaultfileName, DefaultExt = "xlsx", Filter = "excel|*.xlsx", AddExtension = true, RestoreDirectory = true };
            if ((bool)dlg.ShowDialog())
            {
                if (!string.IsNullOrWhiteSpace(dlg.FileName))
                {
                    // No try/catch here: a write failure propagates to the caller, and both
                    // callers in this class make this call inside a try block.
                    excelGrid.ToExcel(dlg.FileName);
                    if (MessageBox.Show(Language.Get("Lang.ExportCompletedOpenNow"), Language.Get("Lang.Title.Alert"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        Process.Start(dlg.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// 导入Excel
        /// </summary>
        public static DataTable ImportExcel(Dictionary<string, string> mapping)
        {
            // The empty table created here is returned on cancel and on error, so those paths give
            // callers a table object rather than null.
            DataTable dt = new DataTable();
            OpenFileDialog ofDialog = new OpenFileDialog
            {
                Filter = "Excel文件|*.xls;*.xlsx"
            };
            if ((bool)ofDialog.ShowDialog())
            {
                try
                {
                    // The mapping is passed through unchanged, with null as the third argument.
                    dt = ExcelHelper.ExcelToTable(ofDialog.FileName, mapping, null);
                    return dt;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ex.Message);
                    return dt;
                }
            }
            return dt;
        }

        public static void DownloadTemplate(List<ExcelGridTextColumn> columns, string defaultFileName)
        {
            try
            {
                // The grid gets columns but no ItemSource before being saved through the shared
                // ExcelGrid overload.
                var excelGrid = new ExcelGrid();
                excelGrid.Columns.AddRange(columns);
                ExportUtils.ToExcel(excelGrid, defaultFileName);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(Language.Get("Lang.ExcelError") + ex.Message);
            }
        }

        /// <summary>
        /// 模板下载
        /// </summary>
        /// <param name="excelTemplateUrl">模板地址</param>
        public static void DownloadTemplate(string excelTemplateName,string excelTemplateUrl)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog sfDialog = new System.Windows.Forms.SaveFileDialog()
                {
                    Filter = "Excel文件|*.xls;*.xlsx",
                    RestoreDirectory = true
                };
                sfDialog.FileName = excelTemplateName;
                if (sfDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // File.Copy without the overwrite flag throws if the target exists, so any
                    // existing file is deleted first.
                    if (File.Exists(sfDialog.FileName))
                    {
                        File.Delete(sfDialog.FileName);
                    }
                    // File.Copy uses excelTemplateUrl as a file path, so it must name a reachable
                    // file, not a web address.
                    File.Copy(excelTemplateUrl, sfDialog.FileName);
                    if (MessageBox.Show(Language.Get("Lang.DownloadCompletedOpenNow"), Language.Get("Lang.Title.Alert"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        Process.Start(sfDialog.FileName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(Language.Get("Lang.ExcelError") + ex.Message);
            }
        }
    }
}
