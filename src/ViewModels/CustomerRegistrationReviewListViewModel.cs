/*
 * Backs a review list of registered clients. Users can filter the list, delete or activate the
 * checked rows, edit the current row in a dialog, and export the grid. Query assembles an Oracle
 * SQL string plus a positional parameter list from the filter properties and runs it on a
 * background worker. DataTable is replaced when the worker completes. Delete, Activate and Export
 * all read that DataTable, using its IsSelected column for the checked rows. Delete and Activate
 * post to the client service and then call Query again, and Update does so when its dialog returns
 * true. The audit permission is read once at construction into flags the view binds for
 * visibility.
 */
using Core;
using Core.Proxy;
using CM.Data;
using CM.Models;
using CM.Utils;
using Newtonsoft.Json;
using Export;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

using CM.Views;
using CM.ViewModels.WIN;
using CM.Views.WIN;

namespace CM.ViewModels
{
    public class CustomerRegistrationReviewListViewModel : NotificationObject
    {
        #region 绑定树

        public DelegateCommand ActivateCommand { get; private set; }

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }

        private bool _isDisplayM;
        public bool IsDisplayM { get => _isDisplayM; set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); } }

        private string _clientAuditingAuth;
        public string ClientAuditingAuth { get => _clientAuditingAuth; set { _clientAuditingAuth = value; RaisePropertyChanged("ClientAuditingAuth"); } }

        private bool _isLoading = false;
        public bool IsLoading { get => _isLoading; set { _isLoading = value; RaisePropertyChanged("IsLoading"); } }

        private DataTable _dataTable;
        public DataTable DataTable { get => _dataTable; set { _dataTable = value; RaisePropertyChanged("DataTable"); } }
        private DataRowView _row;
        public DataRowView Row { get => _row; set { _row = value; RaisePropertyChanged("Row"); } }

        private string _mobilePhone;
        public string MobilePhone { get => _mobilePhone; set { _mobilePhone = value; RaisePropertyChanged("MobilePhone"); } }
        private string email;
        public string Email { get => email; set { email = value; RaisePropertyChanged("Email"); } }
        private string managerName;
        public string ManagerName { get => managerName; set { managerName = value; RaisePropertyChanged("ManagerName"); } }
        private string name;
        public string Name { get => name; set { name = value; RaisePropertyChanged("Name"); } }
        private DateTime? sdate;
        public DateTime? Sdate { get => sdate; set { sdate = value; RaisePropertyChanged("Sdate"); } }
        private DateTime? edate;
        public DateTime? Edate { get => edate; set { edate = value; RaisePropertyChanged("Edate"); } }

        #endregion

        public CustomerRegistrationReviewListViewModel()
        {

            // The permission is read once here; a change in rights takes effect only when a new
            // view model is created.
            IsDisplayM = UserPermition.HasPermition("W_ClientAuditing");

            if (IsDisplayM)
            {
                // Strings matching Visibility member names, so the view can bind element
                // visibility to this property directly.
                ClientAuditingAuth = "Visible";
            }
            else
            {
                ClientAuditingAuth = "Collapsed";
            }


            QueryCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);
            ActivateCommand = new DelegateCommand(Activate);
            UpdateCommand = new DelegateCommand(Update);
            ExportCommand = new DelegateCommand(Export);



        }

        /// <summary>
        /// Each optional filter appends an AND clause with a ? placeholder and pushes its value in
        /// the same order, since the parameters are matched by position. Empty filters add nothing.
        /// </summary>
        public void Query()
        {

            try
            {

                string sqlConditional = "";

                List<object> parameters = new List<object>();

                if (!string.IsNullOrEmpty(MobilePhone)) { sqlConditional += "AND T .MOBILE_PHONE=? "; parameters.Add(MobilePhone); }
                if (!string.IsNullOrEmpty(Email)) { sqlConditional += "AND T .EMAIL=? "; parameters.Add(Email); }
                if (!string.IsNullOrEmpty(ManagerName)) { sqlConditional += "AND T .MANAGER_NAME=? "; parameters.Add(ManagerName); }
                // Wraps the value in % on the database side, so the name filter matches any
                // substring; the other text filters need exact equality.
                if (!string.IsNullOrEmpty(Name)) { sqlConditional += "AND (T .NAME like '%'||?||'%')"; parameters.Add(Name); }

                if (Sdate != null)
                {
                    // Formatted with the invariant culture so the text always fits the TO_DATE
                    // mask. trunc drops the time part, so the start and end days are both included
                    // in full.
                    string s = Sdate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                    sqlConditional += " AND trunc(T .CREATE_DATE)>=TO_DATE(?,'yyyy-MM-dd')";
                    parameters.Add(s);
                }

                if (Edate != null)
                {
                    string e = Edate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                    sqlConditional += "AND trunc(T .CREATE_DATE)<=TO_DATE(?,'yyyy-MM-dd')";
                    parameters.Add(e);
                }

                // With Q_Client, results are limited to clients whose manager name equals the
                // current user's name.
                bool clientOwner = UserPermition.HasPermition("Q_Client");

                if (clientOwner)
                {
                    sqlConditional += "AND T .MANAGER_NAME=? "; parameters.Add(Core.Proxy.Environmental.Name);
                }

                // Only status 1 clients with no payment row carrying a bill type are listed,
                // newest first. The outer rownum filter caps the result at 5000 rows after
                // ordering, because ordering happens in the subquery.
                string sql = $@"
                                    select * from
                                            (
                                            select t.id,
                                                   t.mobile_phone,
                                                   t.email,
                                                   t.name,
                                                   t.manager_name,
                                                   t.create_date,
                                                   p.pay_account
                                              from t_client t
                                              left join t_client_payment p
                                                        on t.id = p.client_id 
                                             where 1 = 1 and t.status = 1 and p.bill_type is null {sqlConditional}
                                                   order by t.create_date desc
                                            ) where rownum <= 5000 ";

                if (!string.IsNullOrEmpty(sql))
                {

                    BackgroundWorker bw = new BackgroundWorker();
                    //后台执行的动作
                    bw.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            IsLoading = true;

                            // Runs on the worker thread; DataTable itself is assigned only in the
                            // completed handler.
                            var dt = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);

                            // If the query threw, Result stays null, so the completed handler sets
                            // DataTable to null.
                            e.Result = dt;

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);

                        }
                    };
                    //完成后的动作 这里完成后把IsLoading这个属性改成false表示加载完成
                    bw.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        this.DataTable = (DataTable)e.Result;
                        this.IsLoading = false;

                    };
                    // Empties the current grid immediately, so old rows are not shown while the
                    // new query runs.
                    if (this.DataTable != null)
                    {
                        this.DataTable.Clear();
                    }
                    bw.RunWorkerAsync();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("查询失败\r\n" + ex.Message);
            }

        }
        public void Delete()
        {
            try
            {
                // IDs of checked rows as strings. IsSelected is parsed from its text form, so the
                // column must hold true/false values.
                List<string> dataContent = this.DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
                if (dataContent.Count > 0)
                {

                    MessageBoxResult messageBoxResult = MessageBox.Show(Core.Proxy.Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Client"), Core.Proxy.Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);

                    if (messageBoxResult == MessageBoxResult.OK)
                    {
                        var list = new List<object>();
                        foreach (var row in dataContent)
                        {
                            // Each ID is sent as an object with a numeric id. For example, checked
                            // IDs 5 and 7 become [{"id":5},{"id":7}].
                            var pair = new Dictionary<string, long>();
                            pair.Add("id", long.Parse(row));
                            list.Add(pair);
                        }

                        try
                        {
                            string jsonData = JsonConvert.SerializeObject(list);
                            var result = DataRequest.Post<int?>("/client/delete", jsonData);

                            if (result.Status == "success")
                            {
                                Toast.Show(Core.Proxy.Language.Get("Lang.DeleteSuccess"));

                                // The list is reloaded only after a successful delete; on failure
                                // the current rows stay as they are.
                                Query();
                            }
                            else
                            {
                                MessageBox.Show(Core.Proxy.Language.Get("Lang.DeleteFailed") + " " + result.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Core.Proxy.Language.Get("Lang.PleaseCheckTheData"));
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);

            }
        }
        /// <summary>
        /// Posts status 2 for each checked row, one request per row. The first row missing a name,
        /// mobile phone or email stops the loop and skips the refresh. Rows before it have already
        /// been posted.
        /// </summary>
        public void Activate()
        {
            if (this.DataTable == null)
            {
                MessageBox.Show(Core.Proxy.Language.Get("Lang.PleaseCheckTheData"));
                return;
            }
            var dataContent = this.DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();

            if (dataContent.Count <= 0)
            {
                MessageBox.Show(Core.Proxy.Language.Get("Lang.PleaseCheckTheData"));
                return;
            }
            foreach (var row in dataContent)
            {
                // Column names differ in case from the other lookups; DataRow name lookup finds a
                // column whose name differs only in case when it is the only such match.
                if (string.IsNullOrEmpty(row["NAME"].ToString()))
                {
                    MessageBox.Show(Core.Proxy.Language.Get("Lang.Alert.Required", "Lang.Name"));
                    return;
                }
                if (string.IsNullOrEmpty(row["mobile_phone"].ToString()))
                {
                    MessageBox.Show(Core.Proxy.Language.Get("Lang.Alert.Required", "Lang.MobliePhone"));
                    return;
                }
                if (string.IsNullOrEmpty(row["email"].ToString()))
                {
                    MessageBox.Show(Core.Proxy.Language.Get("Lang.Alert.Required", "Lang.Email"));
                    return;
                }
                //序列最外层对象
                var updata = new
                {
                    id = row["ID"] == null ? "" : row["ID"].ToString(),
                    status = 2
                };
                string jsonData = JsonConvert.SerializeObject(updata);
                var r = DataRequest.Post<int?>("/client/update", jsonData);

                if (r.Status == "success")
                {
                    Toast.Show(Core.Proxy.Language.Get("Lang.UpdateSuccess"));
                }
                else
                {
                    // A failed row only shows a message; the loop goes on with the remaining rows.
                    MessageBox.Show(Core.Proxy.Language.Get("Lang.UpdateFailed") + ":" + r.Message);


                }

            }
            Query();

        }

        /// <summary>
        /// Works on the grid's current row (Row), not on the checkboxes. The list is reloaded only
        /// when the edit dialog returns true.
        /// </summary>
        public void Update()
        {

            int? id = null;
            if (this.Row != null)
            {
                id = Converter.Convert<int?>(this.Row["ID"]);

                var input = new CustomerRegistrationInputWindow();
                (input.DataContext as CustomerRegistrationInputViewModel).Id = id;
                var isOk = input.ShowDialog();

                if (isOk == true)
                {
                    this.Query();
                }
            }
            else
            {
                MessageBox.Show(Core.Proxy.Language.Get("Lang.PleaseCheckTheData"));
            }
        }

        public void Export()
        {
            // Export needs at least one loaded row.
            if (this.DataTable == null || this.DataTable.Rows.Count.Equals(0))
            {
                MessageBox.Show(Core.Proxy.Language.Get("Lang.PleaseCheckTheData"));
            }
            else
            {
                // Each column pairs a localized header with the DataTable column it reads.
                List<ExcelGridTextColumn> columns = new List<ExcelGridTextColumn>();
                columns.Add(new ExcelGridTextColumn(Core.Proxy.Language.Get("Lang.MobliePhone"), "MOBILE_PHONE"));
                columns.Add(new ExcelGridTextColumn(Core.Proxy.Language.Get("Lang.Email"), "EMAIL"));
                columns.Add(new ExcelGridTextColumn(Core.Proxy.Language.Get("Lang.ClientName"), "NAME"));
                columns.Add(new ExcelGridTextColumn(Core.Proxy.Language.Get("Lang.HandlePerson"), "MANAGER_NAME"));
                columns.Add(new ExcelGridTextColumn(Core.Proxy.Language.Get("Lang.Time"), "CREATE_DATE"));

                // Shown modelessly, so the list can still be used and reloaded while the export
                // window is open.
                var fw = new ExportWindow();
                (fw.DataContext as ExportViewModel).DataSource = this.DataTable;
                (fw.DataContext as ExportViewModel).Columns = columns;
                (fw.DataContext as ExportViewModel).Name = Core.Proxy.Language.Get("Lang.CustomerRegistrationReview");
                fw.Show();
            }
        }
    }
}
