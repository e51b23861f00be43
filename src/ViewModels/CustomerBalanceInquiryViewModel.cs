/*
 * Builds a customer balance screen: filter properties bound to the view feed Query, which
 * assembles an Oracle SQL string with positional '?' parameters and runs it on a BackgroundWorker,
 * then publishes the result as DataTable. The selected grid row arrives through Row, and
 * AccountBalance and CreditLine read its CLIENT_ID, PAY_ACCOUNT and ADDRESS columns to open modal
 * editors. A confirmed credit line edit re-runs Query so the grid shows the new limit. Export
 * hands the current DataTable, with a fixed column list, to an export window, so it only has data
 * after a query has filled it.
 */
using CM.Utils;
using CM.Views;
using CM.Views.WIN;
using Core.Proxy;
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CM.ViewModels
{
    /// <summary>
    /// Each property setter raises change notification with the property name as a literal string,
    /// so renaming a property also means updating its string or bindings stop refreshing.
    /// </summary>
    public class CustomerBalanceInquiryViewModel : NotificationObject
    {
        /// <summary>
        /// When true, Query adds a filter keeping only rows whose computed total_arrears is above
        /// zero.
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
        /// <summary>
        /// Filled by Client from the selection dialog and set back to null by Query when ClientName
        /// is empty, so the id never outlives a cleared name.
        /// </summary>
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

        /// <summary>
        /// Set to true inside the worker and to false in the completion handler, so it stays true
        /// for the whole database round trip.
        /// </summary>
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


        /// <summary>
        /// Replaced with a new table on each completed query, and becomes null if the worker
        /// failed, because the completion handler casts whatever Result holds.
        /// </summary>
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
        /// <summary>
        /// The grid's current row; AccountBalance and CreditLine both do nothing but show a prompt
        /// while it is null.
        /// </summary>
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

        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand AccountBalanceCommand { get; private set; }

        public DelegateCommand CreditLineCommand { get; private set; }

        public DelegateCommand ClientCommand { get; private set; }

        public DelegateCommand ExportCommand { get; private set; }
        /// <summary>
        /// Wires each command to its method; the commands are created without a can-execute check,
        /// so every guard lives inside the methods themselves.
        /// </summary>
        public CustomerBalanceInquiryViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            AccountBalanceCommand = new DelegateCommand(AccountBalance);
            ExportCommand = new DelegateCommand(Export);
            ClientCommand = new DelegateCommand(Client);
            CreditLineCommand = new DelegateCommand(CreditLine);
        }

        /// <summary>
        /// Opens the client picker modally and copies its id and name only when ShowDialog returns
        /// true; cancelling or closing returns false or null and leaves the current filter
        /// untouched.
        /// </summary>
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
        /// Builds the filter text and its parameter list in step, so the order in which each
        /// condition is appended must match the order of values in parameters, or the '?'
        /// placeholders bind to the wrong values.
        /// </summary>
        public void Query()
        {
            // A cleared name also clears the id picked earlier, so a stale client id is not kept
            // after the user empties the text box.
            if (string.IsNullOrEmpty(this.ClientName))
            {
                this.ClientId = null;
            }
            try
            {
                var parameters = new List<dynamic>();
                string where = "", arrearWhere = "";
                // The name filter is case-insensitive: the column is upper-cased in SQL and the
                // value in C#, so "abc" matches "ABC Ltd" through the like '%'||?||'%' pattern.
                if (!string.IsNullOrEmpty(this.ClientName))
                {
                    where += " and upper(client_name) like '%'||?||'%'";
                    parameters.Add(this.ClientName.ToUpper());

                }

                // Manager name is a partial, case-sensitive match, unlike settler name below,
                // which must be equal.
                if (!string.IsNullOrEmpty(this.ManagerName))
                {
                    where += " and manager_name like '%'||?||'%'";
                    parameters.Add(this.ManagerName);
                }
                if (!string.IsNullOrEmpty(this.SettlerName))
                {
                    where += " and settler_name=?";
                    parameters.Add(this.SettlerName);
                }
                // When the user holds the "Q_Client" permission, an extra equality filter on the
                // logged-in user's name is added; it is combined with "and", so it narrows any
                // manager name typed by the user rather than replacing it.
                var clientOwner = UserPermition.HasPermition("Q_Client");
                if (clientOwner)
                {
                    where += " and manager_name=? ";
                    parameters.Add(Environmental.Name);
                }
                // Kept apart from where but appended right after it in the SQL; it adds no
                // parameter, so the placeholder order is unaffected.
                if (IsArrears)
                {
                    arrearWhere += " and total_arrears>0 ";
                }
                // Per client, bill_amount sums items of bills not yet paid, total_amount sums
                // orders whose waybill is not on any bill with nonzero status, and total_arrears
                // is both minus the cached amount, floored at zero. Example: bills 300, orders
                // 200, cached 100 gives 400; cached 600 gives -100, shown as 0. remaining_amount
                // is credit limit minus order total, e.g. 1000 - 200 = 800. The filters wrap the
                // sorted inner query, so rownum keeps the first 5000 matches in pinyin name order.
                var sql = $@"
                                           select *
                                                       from (select *
                                                               from (select c. id as client_id,
                                                                            c.address,
                                                                            c. name as client_name,
                                                                            c.status,
                                                                            c. type,
                                                                            p.pay_account,
                                                                            nvl(ca.amount, 0) amount,
                                                                            ca.update_date,
                                                                            c.settlement_mode,
                                                                            c.create_date,
                                                                            c.credit_limit,
                                                                            c.manager_name,
                                                                            c.settler_name,
                                                                            c.paydays,
                                                                            nvl(bi.bill_amount, 0) bill_amount,
                                                                            nvl(ob.total_amount, 0) total_amount,
                                                                            nvl(c.credit_limit, 0) - nvl(ob.total_amount, 0) remaining_amount,
                                                                            nvl(bi.bill_amount, 0) + nvl(ob.total_amount, 0) total_arrears_two,
                                                                            (case
                                                                              when nvl(bi.bill_amount, 0) +
                                                                                   nvl(ob.total_amount, 0) - nvl(ca.amount, 0) < 0 then
                                                                               0
                                                                              else
                                                                               nvl(bi.bill_amount, 0) + nvl(ob.total_amount, 0) -
                                                                               nvl(ca.amount, 0)
                                                                            end) total_arrears
                                                                       from (select *
                                                                               from t_client c
                                                                              where upper(c.feature) != upper('test')
                                                                                 or c.feature is null) c
                                                                      inner join t_client_payment p
                                                                         on c.id = p.client_id
                                                                        and p.bill_type is null
                                                                       left join t_cache_amount ca
                                                                         on p.pay_account = ca.pay_account
                                                                       left join (select nvl(sum(i.amount), 0) bill_amount,
                                                                                        t.client_id
                                                                                   from t_client_bill t, t_client_bill_item i
                                                                                  where t.id = i.bill_id
                                                                                    and t.payment_status <> 1
                                                                                    and t.status <> 0
                                                                                  group by t.client_id) bi
                                                                         on bi.client_id = c. id
                                                                       left join (select sum(o.total_amount) total_amount,
                                                                                        o.client_id
                                                                                   from t_order o
                                                                                  where not exists
                                                                                  (select 1
                                                                                           from t_client_bill      b,
                                                                                                t_client_bill_item i
                                                                                          where b.id = i.bill_id
                                                                                            and i.waybill_num = o.waybill_num
                                                                                            and b.status <> 0)
                                                                                  group by o.client_id) ob
                                                                         on ob.client_id = c. id
                                                                      where 1 = 1
                                                                      order by nlssort(c. name, 'NLS_SORT=SCHINESE_PINYIN_M'))
                                                              where 1 = 1{where}{arrearWhere})  
                                                where rownum <= 5000";
                if (!string.IsNullOrEmpty(sql))
                {
                    // The query runs off the UI thread; the DoWork lambda captures sql and
                    // parameters, so they are fixed once the worker starts.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (sender, e) =>
                    {
                        try
                        {
                            // The flag is raised inside DoWork, that is on the worker thread, and
                            // is lowered in RunWorkerCompleted.
                            this.IsLoading = true;
                            var dt = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dt;
                        }
                        catch (Exception ex)
                        {
                            // On a failure the message box is shown from the worker, and e.Result
                            // stays null, which the completion handler then assigns to DataTable.
                            MessageBox.Show(ex.Message);
                        }
                    };
                    // Runs after DoWork whether or not the query succeeded, so IsLoading is always
                    // turned back off.
                    bw.RunWorkerCompleted += (sender, e) =>
                    {
                        this.DataTable = (DataTable)e.Result;

                        this.IsLoading = false;
                    };
                    // Empties the current rows at once so old results are not shown while the new
                    // query is running; the null-conditional covers the first query, when no table
                    // exists yet.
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
        /// Reads client id, pay account and address from the selected row by their upper-case
        /// column names, which must match the aliases in Query's SQL, and passes them to the
        /// balance window's view model before showing it modally.
        /// </summary>
        public void AccountBalance()
        {
            int? clientId = null;
            string paymentAccount = "";
            if (Row != null)
            {
                // Converter.Convert turns the raw cell value into the requested type; the nullable
                // int lets the window receive a missing id as null.
                clientId = Core.Proxy.Converter.Convert<int?>(Row["CLIENT_ID"]);
                paymentAccount = Core.Proxy.Converter.Convert<string>(Row["PAY_ACCOUNT"]);
                AccountBalanceWindow accountBalanceWindow = new AccountBalanceWindow();
                (accountBalanceWindow.DataContext as CM.AccountBalanceViewModel).ClientId = clientId;
                (accountBalanceWindow.DataContext as CM.AccountBalanceViewModel).PaymentAccount = paymentAccount;
                (accountBalanceWindow.DataContext as CM.AccountBalanceViewModel).ClientAddress = Core.Proxy.Converter.Convert<string>(Row["ADDRESS"]);
                accountBalanceWindow.ShowDialog();
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
            }
        }
        /// <summary>
        /// Opens the credit limit editor for the selected client and re-runs Query only when the
        /// dialog returns true, so the grid shows the new limit while a cancel leaves the data as
        /// it was.
        /// </summary>
        public void CreditLine()
        {
            int? clientId = null;

            if (Row != null)
            {
                clientId = Core.Proxy.Converter.Convert<int?>(Row["CLIENT_ID"]);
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
        /// Exports the rows of the current DataTable through ExportWindow, using a fixed list that
        /// maps localized headers to column names from Query.
        /// </summary>
        public void Export()
        {
            // A null table or one with no columns means no query has filled the grid yet, so a
            // prompt is shown and no window opens.
            if (DataTable == null || DataTable.Columns.Count == 0) { MessageBox.Show(Language.Get("Lang.Tips.DataRequired")); return; }
            List<ExcelGridTextColumn> columns = new List<ExcelGridTextColumn>();

            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ClientName"), "CLIENT_NAME"));
            // Status, type and settlement mode store codes, so each of these columns carries a
            // converter that turns the raw cell into its display text through ResourceUtils while
            // exporting.
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ClientState"), "STATUS", new ExcelGridConverter(delegate (object value) { return ResourceUtils.Status("Client", value); })));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ClientType"), "TYPE", new ExcelGridConverter(delegate (object value) { return ResourceUtils.Enum("ClientType", value); })));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.SettlementMode"), "SETTLEMENT_MODE", new ExcelGridConverter(delegate (object value) { return ResourceUtils.Enum("BillingMode", value); })));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.AccountPeriod"), "PAYDAYS"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.LineOfCredit"), "CREDIT_LIMIT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.TotalArrearageFee"), "TOTAL_AMOUNT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.TotalAmountOfNoPayBill"), "BILL_AMOUNT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.TotalArrearsTwo"), "TOTAL_ARREARS_TWO"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.TotalArrears"), "TOTAL_ARREARS"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.HandlePerson"), "MANAGER_NAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Settler"), "SETTLER_NAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.CustomerBalance"), "AMOUNT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.UpdateTime"), "UPDATE_DATE"));
            // The window gets the live DataTable rather than a copy made here, plus the column
            // list and a localized name.
            var window = new ExportWindow();
            (window.DataContext as ViewModels.WIN.ExportViewModel).DataSource = DataTable;
            (window.DataContext as ViewModels.WIN.ExportViewModel).Columns = columns;
            (window.DataContext as ViewModels.WIN.ExportViewModel).Name = Language.Get("Lang.ClientAmount");
            // Show rather than ShowDialog, so the export window is modeless and the grid stays
            // usable while it is open.
            window.Show();
        }
    }
}
