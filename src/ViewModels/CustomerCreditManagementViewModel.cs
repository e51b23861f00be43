/*
 * Backs a customer credit screen: filter properties feed Query, which builds a parameterized
 * Oracle SQL with a balance-sign filter and loads at most 5000 rows into DataTable on a
 * BackgroundWorker. Rows carry an "IsSelected" column that IsSelectAll writes and Delete reads to
 * post the selected client ids as JSON, re-querying after a successful delete. Update opens the
 * credit limit editor for the current Row and refreshes after a confirmed edit. Column names used
 * from C#, CLIENTID and IsSelected, must match the query result.
 */
using CM.Utils;
using CM.Views;
using CM.Views.WIN;
using Core.Proxy;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;

namespace CM.ViewModels
{
    /// <summary>
    /// Property setters raise notification using literal names, so a renamed property needs its
    /// string updated as well.
    /// </summary>
    public class CustomerCreditManagementViewModel : NotificationObject
    {
        /// <summary>
        /// Picks one of two mutually exclusive filters: true keeps clients whose totalbalance is
        /// below zero, false keeps those at zero or above, so no query shows both groups at once.
        /// </summary>
        private bool _isArrears = false;
        public bool IsArrears
        {
            get { return _isArrears; }
            set
            {
                _isArrears = value;
                RaisePropertyChanged("IsArrears");
            }
        }
        private int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }

        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }

        private string _managerName;
        public string ManagerName
        {
            get { return _managerName; }
            set
            {
                _managerName = value;
                RaisePropertyChanged("ManagerName");
            }
        }

        private string _settlerName;
        public string SettlerName
        {
            get { return _settlerName; }
            set
            {
                _settlerName = value;
                RaisePropertyChanged("SettlerName");
            }
        }

        private bool _isLoading = false;
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }


        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        /// <summary>
        /// A nullable bool, so a bound three-state check box can hold null; a null value is stored
        /// and notified but leaves the rows' checks unchanged.
        /// </summary>
        private bool? _isSelectAll = false;

        public bool? IsSelectAll
        {
            get { return _isSelectAll; }
            set
            {
                _isSelectAll = value;
                // Writes the same true or false into every row's "IsSelected" cell; it is skipped
                // before the first query, when DataTable is null.
                if (_isSelectAll.HasValue && this.DataTable != null)
                {
                    foreach (DataRow item in this.DataTable.Rows)
                    {
                        item["IsSelected"] = value;
                    }
                }
                RaisePropertyChanged("IsSelectAll");
            }
        }
        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }

        public CustomerCreditManagementViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);
            UpdateCommand = new DelegateCommand(Update);
            ClientCommand = new DelegateCommand(Client);
        }

        public void Client()
        {
            ClientSelectWindow clientSelectWindow = new ClientSelectWindow();
            var b = clientSelectWindow.ShowDialog();
            if (b == true)
            {
                this.ClientId = clientSelectWindow.ClientId;
                this.ClientName = clientSelectWindow.ClientName;
            }
        }
        /// <summary>
        /// Like the balance screen, conditions and parameter values are appended in matching order
        /// so each '?' binds correctly; the balance filter adds no parameter.
        /// </summary>
        public void Query()
        {
            if (string.IsNullOrEmpty(this.ClientName))
            {
                this.ClientId = null;
            }
            try
            {
                string where = "";
                var parameters = new List<dynamic>();
                if (!string.IsNullOrEmpty(this.ClientName))
                {
                    where += " and upper(t.clientname) like '%'||?||'%'";
                    parameters.Add(this.ClientName.ToUpper());

                }

                // Manager and settler here are exact matches; only the client name uses a
                // case-insensitive partial match.
                if (!string.IsNullOrEmpty(this.ManagerName))
                {
                    where += " and t.manager_name=?";
                    parameters.Add(this.ManagerName);
                }
                if (!string.IsNullOrEmpty(this.SettlerName))
                {
                    where += " and t.settler_name=?";
                    parameters.Add(this.SettlerName);
                }
                // Exactly one sign filter is always added. Example: receipts 1000, payments 300,
                // unpaid bills 900 give balance 700 and totalbalance -200, so the client appears
                // only with IsArrears checked.
                if (IsArrears)
                {
                    where += " and t.totalbalance<0";
                }
                else {//从0开始
                    where += " and t.totalbalance>=0";

                }
                // balance is confirmed receipts (status 1) minus confirmed payments (status 1);
                // totalbalance also subtracts items of bills with payment_status 0, each missing
                // sum counting as 0 through nvl. Clients whose feature is 'test' in any letter
                // case are excluded, and the outer rownum limits the result to 5000 rows after
                // filtering.
                var sql = $@"
                                          select * from
                                            (
                                            select
	                                            t.*
                                            from
	                                            (
                                            select
		                                            c. id as clientid,
		                                            c. name as clientname,
		                                            c.status,
		                                            c. type,
		                                            c.settlement_mode,
		                                            c.credit_limit,
		                                            nvl (tr.receipt_amount, 0) - nvl (tp.payment_amount, 0) balance,
		                                            nvl (tr.receipt_amount, 0) - nvl (tp.payment_amount, 0) - nvl (tb.bill_amount, 0) totalbalance,
		                                            c.manager_name,
		                                            c.settler_name
	                                            from
		                                            (select * from t_client c where upper( c.feature)!=upper( 'test') or c.feature is null) c
	                                            left join (
		                                            select
			                                            r.client_id,
			                                            sum (amount) receipt_amount
		                                            from
			                                            t_receipt r
		                                            where
			                                            r.status = 1
		                                            group by
			                                            r.client_id
	                                            ) tr on tr.client_id = c. id
	                                            left join (
		                                            select
			                                            p .client_id,
			                                            sum (amount) payment_amount
		                                            from
			                                            t_client_payment p
		                                            where
			                                            p .status = 1
		                                            group by
			                                            p .client_id
	                                            ) tp on tp.client_id = c. id
	                                            left join (
		                                            select
			                                            cb.client_id,
			                                            sum (bi.amount) bill_amount,
			                                            count (bi. id) cnt
		                                            from
			                                            t_client_bill cb,
			                                            t_client_bill_item bi
		                                            where
			                                            cb. id = bi.bill_id
		                                            and cb.payment_status = 0
		                                            group by
			                                            cb.client_id
	                                            ) tb on tb.client_id = c. id
	                                            ) t
                                            where 1 = 1  {where}
                                            ) where rownum <= 5000 ";
                if (!string.IsNullOrEmpty(sql))
                {
                    // Loads on a worker thread; a failure shows its message there and leaves
                    // Result null, which the completion handler assigns to DataTable before
                    // turning IsLoading off.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (sender, e) =>
                    {
                        try
                        {
                            this.IsLoading = true;
                            var dt = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dt;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    bw.RunWorkerCompleted += (sender, e) =>
                    {
                        this.DataTable = (DataTable)e.Result;

                        this.IsLoading = false;
                    };
                    // Clears the rows still on screen so they are not edited or deleted while the
                    // new query is running.
                    this.DataTable?.Clear();
                    bw.RunWorkerAsync();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Reads CLIENTID, the alias used by this screen's SQL, and re-runs Query only when the
        /// editor dialog returns true.
        /// </summary>
        public void Update()
        {
            int? clientId = null;

            if (Row != null)
            {
                clientId = Core.Proxy.Converter.Convert<int?>(Row["CLIENTID"]);
                SetCreditLineWindow setCreditLineWindow = new SetCreditLineWindow();
                (setCreditLineWindow.DataContext as SetCreditLineViewModel).Id = clientId;
                var b = setCreditLineWindow.ShowDialog();
                if (b == true)
                {
                    Query();
                }

            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
            }
        }

        /// <summary>
        /// Collects the rows whose "IsSelected" cell parses as true, asks for confirmation, and
        /// posts their ids in one request; bool.Parse throws on any cell text other than "True" or
        /// "False", and the outer catch then reports it, as it does when DataTable is null.
        /// </summary>
        public void Delete()
        {
            try
            {
                //获取到所有被选中的id
                var ids = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString()) == true).Select(i => i["CLIENTID"].ToString()).ToList();
                // With nothing checked, the user only gets the check-the-data prompt and no
                // request is sent.
                if (ids.Count > 0)
                {
                    MessageBoxResult messageBoxResult = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Client"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (messageBoxResult == MessageBoxResult.OK)
                    {
                        // Each id becomes its own one-key dictionary, so the body serializes as an
                        // array of objects, e.g. ids 5 and 8 give [{"id":5},{"id":8}]; long.Parse
                        // throws on an id that is not numeric.
                        List<object> list = new List<object>();
                        foreach (var id in ids)
                        {
                            Dictionary<string, long> pair = new Dictionary<string, long>();
                            pair.Add("id", long.Parse(id));
                            list.Add(pair);
                        }

                        try
                        {
                            var body = JsonConvert.SerializeObject(list);
                            var result = Core.Proxy.DataRequest.Post<int?>("/client/delete", body, 300000, true);

                            // Only a "success" status counts as deleted and triggers the toast and
                            // a fresh Query; any other status shows the server message after the
                            // localized failure text.
                            if (result.Status == "success")
                            {
                                Toast.Show(Core.Proxy.Language.Get("Lang.DeleteSuccess"));
                                this.Query();
                            }
                            else
                            {
                                MessageBox.Show(Core.Proxy.Language.Get("Lang.DeleteFailed") + " " + result.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);

                            // Returns after showing a failed request so no refresh follows; the
                            // outer catch is not reached for these errors.
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
