/*
 * Backs an export dialog. The user picks Excel or CSV, and the target path is either built from
 * Name and the current date or chosen in a save dialog. Save then hands the selected rows of
 * DataSource, or all rows after confirmation, to an ExcelGrid built with Columns. Status text goes
 * to SpeedOfProgress, and the Close and Open flags decide whether the dialog closes and the file
 * is opened afterwards. SetLocalDirectory, CheckedChanged and Browse all write LocalDirectory,
 * which Save reads.
 */
using CM;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using Export;
using Microsoft.Practices.Prism.Commands;
using System.Linq;

namespace CM.ViewModels.WIN
{
    public class ExportViewModel : NotificationObject
    {
        /// <summary>
        /// The backing fields are public as well as their properties, and writing a field directly
        /// skips the change notification.
        /// </summary>
        public DataTable _dataSource;
        public List<ExcelGridTextColumn> _columns;
        public string _name;
        public string _localDirectory;
        public bool _csvCheck;

        public DelegateCommand CheckedChangedCommand { get; private set; }
        public DelegateCommand SetCommand { get; private set; }
        public DelegateCommand BrowseCommand { get; private set; }

        public DelegateCommand<Window> SaveCommand { get; set; }
        public DelegateCommand<Window> CancelCommand { get; set; }

        public DataTable DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                this.RaisePropertyChanged("DataSource");
            }
        }

        public List<ExcelGridTextColumn> Columns
        {
            get { return _columns; }
            set
            {
                _columns = value;
                this.RaisePropertyChanged("Columns");
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }
        public string LocalDirectory
        {
            get { return _localDirectory; }
            set
            {
                _localDirectory = value;
                this.RaisePropertyChanged("LocalDirectory");
            }
        }

        public string SpeedOfProgress
        {
            get { return _speedOfProgress; }
            set
            {
                _speedOfProgress = value;
                this.RaisePropertyChanged("SpeedOfProgress");
            }
        }

        public bool CsvCheck
        {
            get { return _csvCheck; }
            set
            {
                _csvCheck = value;
                this.RaisePropertyChanged("CsvCheck");
            }
        }
        public bool Close
        {
            get { return _close; }
            set
            {
                _close = value;
                this.RaisePropertyChanged("Close");
            }
        }
        public bool Open
        {
            get { return _open; }
            set
            {
                _open = value;
                this.RaisePropertyChanged("Open");
            }
        }
        public bool ExcelCheck
        {
            get { return _excelCheck; }
            set
            {
                _excelCheck = value;
                this.RaisePropertyChanged("ExcelCheck");
            }
        }

        /// <summary>
        /// Field initializers run before the constructor wherever they appear, so a new dialog
        /// starts with ExcelCheck, Close and Open set to true and a not-started status text from
        /// the language resources.
        /// </summary>
        public string _speedOfProgress = Core.Proxy.Language.Get("Lang.NotStarted");
        public bool _close = true;
        public bool _open = true;
        public bool _excelCheck = true;

        public ExportViewModel()
        {
            CheckedChangedCommand = new DelegateCommand(CheckedChanged);
            SetCommand = new DelegateCommand(this.SetLocalDirectory);
            BrowseCommand = new DelegateCommand(this.Browse);
            SaveCommand = new DelegateCommand<Window>(this.Save);
            CancelCommand = new DelegateCommand<Window>(this.Cancel);
        }
        //设置
        public void SetLocalDirectory()
        {
            try
            {
                // Creates the fixed folder if needed and builds Name-yyyyMMdd plus the extension.
                // CsvCheck is tested last, so with both boxes set the name ends in .csv, and with
                // neither it has no extension.
                string path = @"C:\Users\Demo\";
                string extension = null;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                if (ExcelCheck)//勾选Excel
                {
                    extension = ".xlsx";
                }
                if (CsvCheck)//勾选CSV
                {
                    extension = ".csv";
                }
                LocalDirectory = path + Name + "-" + System.DateTime.Now.ToString("yyyyMMdd") + extension;
            }
            catch
            {
                // Any failure here, such as being unable to create the folder, shows the
                // Lang.SetPower text and leaves LocalDirectory unchanged.
                System.Windows.MessageBox.Show(Core.Proxy.Language.Get("Lang.SetPower"));
            }
        }
        //勾选改变
        public void CheckedChanged()
        {
            // Same path rule as SetLocalDirectory, but it neither creates the folder nor catches
            // errors.
            string path = @"C:\Users\Demo\";
            string extension = null;
            if (ExcelCheck)//勾选Excel
            {
                extension = ".xlsx";
            }
            if (CsvCheck)//勾选CSV
            {
                extension = ".csv";
            }
            LocalDirectory = path + Name + "-" + System.DateTime.Now.ToString("yyyyMMdd") + extension;
        }
        //确认按钮点击
        public void Save(System.Windows.Window win)
        {
            // A null or empty DataSource only shows a message; nothing else changes.
            if (DataSource == null || DataSource.Rows.Count == 0)
            {
                System.Windows.MessageBox.Show(Core.Proxy.Language.Get("Lang.PleaseCheckTheSata"));
            }
            else
            {
                // Selection relies on an IsSelected column that DataTable.Select can compare to
                // True. A table without that column throws, and the catch below reports it in
                // SpeedOfProgress.
                try
                {
                    //存在选中数据
                    DataRow[] rows = DataSource.Select("IsSelected = True");
                    //ExporterExcel
                    ExcelGrid excelGrid = new ExcelGrid();
                    excelGrid.Columns.AddRange(this.Columns);
                    if (rows.Length == 0)
                    {
                        // With no row selected, the user is asked whether to export everything;
                        // Cancel returns without touching the status.
                        MessageBoxResult result = System.Windows.MessageBox.Show(Core.Proxy.Language.Get("Lang.ConfirmExportAll"), Core.Proxy.Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                        if (result == MessageBoxResult.OK)
                        {
                            SpeedOfProgress = Core.Proxy.Language.Get("Lang.ExportingPleaseWait");
                            excelGrid.ItemSource = DataSource;
                        }
                        else return;
                    }
                    else
                    {
                        //只导出选中的数据
                        excelGrid.ItemSource = DataSource.Clone();
                        // Clone copies only the schema, so the selected rows are copied into it;
                        // the export then holds just those rows, and DataSource is left untouched.
                        rows.CopyToDataTable(excelGrid.ItemSource, LoadOption.OverwriteChanges);  //复制数据
                    }
                    // An empty path stops here with a message. If all rows were chosen, the status
                    // may already read as exporting at this point.
                    if (!string.IsNullOrWhiteSpace(LocalDirectory))
                    {
                        SpeedOfProgress = Core.Proxy.Language.Get("Lang.ExportingPleaseWait");
                        excelGrid.ToExcel(LocalDirectory, null);
                        SpeedOfProgress = Core.Proxy.Language.Get("Lang.ExportSucces");
                        // The window closes before the file is opened, and Process.Start opens the
                        // saved file with its associated program.
                        if (Close)
                        {
                            win.Close();
                        }
                        if (Open)
                        {
                            System.Diagnostics.Process.Start(LocalDirectory);//打开文件
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(Core.Proxy.Language.Get("Lang.PleaseSaveSelected"));
                        return;
                    }
                }
                catch(Exception ex)
                {
                    // Errors from selection, export or opening the file show up only in the status
                    // text, not as a message box.
                    SpeedOfProgress = Core.Proxy.Language.Get("Lang.ExportFailure") + ":" + ex.Message;
                }
            }
        }
        //点击浏览
        public void Browse()
        {
            SaveFileDialog save = new SaveFileDialog();
            // Only ExcelCheck is tested, so the dialog offers CSV whenever Excel is unchecked,
            // even if CsvCheck is also false.
            if (ExcelCheck)//勾选Excel
            {
                save.Filter = "excel|*.xlsx";
                save.DefaultExt = "xlsx";
            }
            else
            {
                save.Filter = "CSV|*.csv";
                save.DefaultExt = "csv";
            }
            string fileName = System.DateTime.Now.ToString("yyyyMMdd");
            // Without a Name, the suggested file name is just the date in yyyyMMdd form.
            if (!string.IsNullOrWhiteSpace(Name))
            {
                fileName = Name + "-" + System.DateTime.Now.ToString("yyyyMMdd");
            }
            save.FileName = fileName;
            // Cancelling the dialog leaves LocalDirectory as it was.
            if (save.ShowDialog() == true)
            {
                LocalDirectory = save.FileName;
            }
        }
        //关闭
        public void Cancel(System.Windows.Window win)
        {
            // Closes the window without exporting or changing any state.
            win.Close();
        }
    }
}
