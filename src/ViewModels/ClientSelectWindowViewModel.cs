/*
 * Lets the user pick one or more clients in a dialog. Loaded, used by both the load and filter
 * commands, builds a fresh table from the client data provider on a background worker. Only
 * clients that match the keyword are included, and each row starts unchecked. OK reads the checked
 * rows back into lists on the passed ClientSelectWindow and sets its DialogResult. The first
 * checked entry is also copied into the window's single-value properties. Data is the table shared
 * between these steps, and the IsSelected flags set in the view decide what OK returns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using CM.Data;
using CM.Views.WIN;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace CM.ViewModels
{
    public class ClientSelectWindowViewModel : NotificationObject
    {
        #region 绑定树
        public DelegateCommand LoadedCommand { get; private set; }
        public DelegateCommand FilterCommand { get; private set; }
        /// <summary>
        /// Typed to the concrete window because OK writes the selection into its Multiple* and
        /// single-value properties.
        /// </summary>
        public DelegateCommand<ClientSelectWindow> OKCommand { get; private set; }
        public DelegateCommand<ClientSelectWindow> CancelCommand { get; private set; }

        private DataTable _data;
        public DataTable Data { get => _data; set { _data = value; RaisePropertyChanged("Data"); } }

        private string _keyWords;
        public string KeyWords { get => _keyWords; set { _keyWords = value; RaisePropertyChanged("KeyWords"); } }
        private bool _isLoading;
        public bool IsLoading { get => _isLoading; set { _isLoading = value; RaisePropertyChanged("IsLoading"); } }
        #endregion

        /// <summary>
        /// Schema-only table whose Clone gives every load an empty table with the same columns.
        /// </summary>
        private System.Data.DataTable _template;

        public ClientSelectWindowViewModel()
        {
            LoadedCommand = new DelegateCommand(Loaded);
            FilterCommand = new DelegateCommand(Loaded);
            OKCommand = new DelegateCommand<ClientSelectWindow>(OK);
            CancelCommand = new DelegateCommand<ClientSelectWindow>(Cancel);

            _template = new System.Data.DataTable();

            _template.Columns.Add("ID", typeof(int));
            _template.Columns.Add("NAME", typeof(string));
            _template.Columns.Add("EMAIL", typeof(string));
            _template.Columns.Add("MOBILE_PHONE", typeof(string));
            _template.Columns.Add("MANAGER_NAME", typeof(string));
            _template.Columns.Add("CREATE_DATE", typeof(string));

            // Extra column with no client field behind it; the view toggles it per row and OK
            // collects rows where it is true.
            _template.Columns.Add("IsSelected", typeof(bool));

        }

        /// <summary>
        /// Both LoadedCommand and FilterCommand run this, so filtering always rebuilds the whole
        /// table from the provider rather than narrowing the current Data.
        /// </summary>
        public void Loaded()
        {
            BackgroundWorker bw = new BackgroundWorker();
            //后台执行的动作
            bw.DoWork += (object sender, DoWorkEventArgs e) =>
            {


                try
                {
                    // Set on the worker thread; the completed handler resets it, including after a
                    // caught exception.
                    IsLoading = true;

                    // Clone copies columns only, so rows from earlier loads never carry over and
                    // earlier checkmarks are lost.
                    var data = _template.Clone();

                    DynamicDataProvider provider = new DynamicDataProvider()
                    {
                        Cache = true
                    };
                    var collection = provider.Client;
                    // A null keyword becomes empty, and an empty or whitespace keyword lets every
                    // client through.
                    var keyWords = KeyWords == null ? "" : KeyWords.Trim();

                    foreach (var item in collection)
                    {
                        // Null fields become empty strings so the IndexOf checks below cannot
                        // throw; the row itself still stores the original values.
                        var name = item.Name ?? "";
                        var email = item.Email ?? "";
                        var mobilephone = item.MobilePhone ?? "";
                        string managername = item.ManagerName ?? "";
                        // Name and manager name are compared case-insensitively via ToUpper, while
                        // email and mobile phone are case-sensitive. For example, keyword "ab"
                        // matches name "ABC" but not email "ABC@x".
                        if (string.IsNullOrWhiteSpace(keyWords) || name.ToUpper().IndexOf(keyWords.ToUpper()) > -1 || email.IndexOf(keyWords) > -1 || mobilephone.IndexOf(keyWords) > -1 || managername.ToUpper().IndexOf(keyWords.ToUpper()) > -1)
                        {

                            var row = data.NewRow();

                            row["ID"] = item.Id;
                            row["NAME"] = item.Name;
                            row["EMAIL"] = item.Email;
                            row["MOBILE_PHONE"] = item.MobilePhone;
                            row["MANAGER_NAME"] = item.ManagerName;
                            // A missing date is stored as an empty string, otherwise only the day
                            // part in yyyy-MM-dd form.
                            row["CREATE_DATE"] = item.CreateDate == null ? "" : ((DateTime)item.CreateDate).ToString("yyyy-MM-dd");
                            row["IsSelected"] = false;

                            data.Rows.Add(row);
                        }
                    }

                    // Replacing the whole table raises one change notification instead of one per
                    // row.
                    this.Data = data;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            };
            //完成后的动作 这里完成后把IsLoading这个属性改成false表示加载完成
            bw.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
            {
                this.IsLoading = false;
            };
            bw.RunWorkerAsync();
        }

        public void OK(ClientSelectWindow win)
        {
            // Nothing is returned and the dialog stays open if no load has produced a table yet.
            if (this.Data == null) return;

            // New lists on every call, so a second OK does not append to an earlier selection.
            win.MultipleClientId = new System.Collections.Generic.List<int?>();
            win.MultipleClientName = new System.Collections.Generic.List<string>();
            win.MultipleReturnRow = new System.Collections.Generic.List<DataRow>();

            foreach (System.Data.DataRow row in this.Data.Rows)
            {
                // Values go through the converter, so DBNull or missing values become null instead
                // of failing a cast.
                var id = Core.Proxy.Converter.Convert<int?>(row["ID"]);
                var name = Core.Proxy.Converter.Convert<string>(row["NAME"]) ?? "";
                var isSelected = Core.Proxy.Converter.Convert<bool?>(row["IsSelected"]);

                if (isSelected == true)
                {
                    win.MultipleClientId.Add(id);
                    win.MultipleClientName.Add(name);
                    win.MultipleReturnRow.Add(row);
                }
            }

            if (win.MultipleClientId.Count > 0)
            {
                // The single-value properties take the first checked row in table order.
                win.ClientId = win.MultipleClientId[0];
                win.ClientName = win.MultipleClientName[0];
                win.ReturnRow = win.MultipleReturnRow[0];
            }
            else
            {
                // With nothing checked the ID and name are cleared, and DialogResult is still set
                // to true below.
                win.ClientId = null;
                win.ClientName = null;
            }

            // Setting DialogResult closes a window shown with ShowDialog and gives ShowDialog this
            // result.
            win.DialogResult = true;
        }

        /// <summary>
        /// Accepts any Window, so CancelCommand's ClientSelectWindow argument fits; a null argument
        /// is ignored.
        /// </summary>
        public void Cancel(Window win)
        {
            try
            {
                if (win != null)
                {
                    win.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
