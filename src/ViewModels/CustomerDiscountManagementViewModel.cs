/*
 * Lists client discount rows with optional filters on client name and manager name, and limits
 * users without the Q_Client permission to their own clients. The query is built by filling
 * BaseSql's placeholder and runs on a BackgroundWorker, with IsLoading true while it is running.
 * Add and Update open the detail dialog and query again when it returns true. Delete posts the
 * selected ids and removes those rows locally only after the server reports success.
 * AccountBalance opens a balance window filled from the selected row.
 */
using CM.Utils;
using CM.ViewModels.CM;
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
using System.Text;
using System.Windows;

namespace CM.ViewModels
{
    public class CustomerDiscountManagementViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand AccountBalanceCommand { get; private set; }
        /// <summary>
        /// The {0} placeholder takes the extra conditions that Query builds, each starting with
        /// "and" so it follows "where 1 = 1". Client and payment columns come from a nested inner
        /// join, so they are filled only for clients that have a payment row with a null bill_type,
        /// while the left join still keeps the discount row. rownum is applied outside the ordered
        /// subquery, so the result is the first 5000 rows in pinyin name order.
        /// </summary>
        public string BaseSql { get; set; }
        private bool _isDisplayM;
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); }
        }

        private string _clientDiscountAuth;
        public string ClientDiscountAuth
        {
            get { return _clientDiscountAuth; }
            set { _clientDiscountAuth = value; RaisePropertyChanged("ClientDiscountAuth"); }
        }

        /// <summary>
        /// 欠款客户
        /// </summary>
        private bool _isArrears = false;
        public bool IsArrears
        {
            get { return _isArrears; }
            set { _isArrears = value; RaisePropertyChanged("IsArrears"); }
        }
        private int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set { _clientId = value; RaisePropertyChanged("ClientId"); }
        }
        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; RaisePropertyChanged("ClientName"); }
        }

        /// <summary>
        /// Text for the manager-name filter, which is a substring match.
        /// </summary>
        private string _managerName;
        public string ManagerName
        {
            get { return _managerName; }
            set { _managerName = value; RaisePropertyChanged("ManagerName"); }
        }

        /// <summary>
        /// Set to true on the worker thread and back to false when the worker completes.
        /// </summary>
        private bool _isLoading = false;
        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; RaisePropertyChanged("IsLoading"); }
        }

        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }

        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }
        /// <summary>
        /// Same permission-to-visibility mapping as the detail dialog.
        /// </summary>
        public CustomerDiscountManagementViewModel()
        {
            //判断是否显示按钮
            IsDisplayM = UserPermition.HasPermition("W_ClientDiscount");
            if (IsDisplayM)
            {
                ClientDiscountAuth = "Visible";
            }
            else
            {
                ClientDiscountAuth = "Collapsed";
            }

            QueryCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);
            AddCommand = new DelegateCommand(Add);
            UpdateCommand = new DelegateCommand(Update);
            ClientCommand = new DelegateCommand(Client);
            AccountBalanceCommand = new DelegateCommand(AccountBalance);
            BaseSql = @" select *  from (select t.id,
                                                                       t.client_id,
                                                                       t.express_model_id,
                                                                       t.discount0 * 100 as discount0,
                                                                       t.discount1 * 100 as discount1,
                                                                       t.discount2 * 100 as discount2,
                                                                       t.create_user,
                                                                       t.create_date,
                                                                       t.modify_user,
                                                                       t.modify_date,
                                                                       t.status,
                                                                       t.memo,
                                                                       m.name express_model_name,
                                                                       c.name client_name,
                                                                       c.manager_name,
                                                                       c.address,
                                                                       p.pay_account
                                                                  from t_client_discount t
                                                                  left join t_express_model m
                                                                    on t.express_model_id = m.id
                                                                  left join t_client c
                                                                 inner join t_client_payment p
                                                                    on c.id = p.client_id
                                                                   and p.bill_type is null
        
                                                                 on t.client_id = c.id
                                                                 where 1 = 1 {0}
                                                                 order by nlssort(c.name, 'NLS_SORT=SCHINESE_PINYIN_M'))
                                                         where rownum <= 5000
                                                        ";
        }

        /// <summary>
        /// Only fills the filter fields. Unlike the detail dialog, it does not query.
        /// </summary>
        public void Client()
        {
            ClientSelectWindow clientSelectWindow = new ClientSelectWindow();
            bool? result = clientSelectWindow.ShowDialog();
            if (result == true)
            {
                ClientId = clientSelectWindow.ClientId;
                ClientName = clientSelectWindow.ClientName;
            }
        }
        /// <summary>
        /// Passes the selected row's client_id, PAY_ACCOUNT and ADDRESS to the balance window.
        /// Nothing is done with the window's result.
        /// </summary>
        public void AccountBalance()
        {
            int? clientId = null;
            if (Row != null)
            {
                clientId = Converter.Convert<int?>(Row["client_id"]);
                AccountBalanceWindow accountBalanceWindow = new AccountBalanceWindow();
                (accountBalanceWindow.DataContext as AccountBalanceViewModel).ClientId = clientId;
                (accountBalanceWindow.DataContext as AccountBalanceViewModel).PaymentAccount = Converter.Convert<string>(Row["PAY_ACCOUNT"]);
                (accountBalanceWindow.DataContext as AccountBalanceViewModel).ClientAddress = Converter.Convert<string>(Row["ADDRESS"]);
                accountBalanceWindow.ShowDialog();
              

            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
            }
        }
        /// <summary>
        /// If the name box is cleared, the remembered ClientId is dropped as well, so the first
        /// filter ends up depending only on the name text.
        /// </summary>
        public void Query()
        {
            if (string.IsNullOrEmpty(ClientName))
            {
                ClientId = null;
            }
            try
            {
                string appendSql = "";
                var parameters = new List<dynamic>();
                //区分查询条件
                if (ClientId != null || !string.IsNullOrEmpty(ClientName)) {
                    // Filters by name, not by id, and ignores case because both sides are
                    // upper-cased: "abc" becomes "ABC" and matches "xABCy". Parameters are added
                    // in the same order as the ? placeholders they fill.
                    appendSql += "and upper(c.name)  like '%'||?||'%'";
                    parameters.Add(ClientName.ToUpper());
                }
                if (!string.IsNullOrEmpty(ManagerName))
                {
                    appendSql += "and c.manager_name like'%'||?||'%'";
                    parameters.Add(ManagerName);
                }
                //业务员只能查询自己的记录
                bool isCanViewAll = UserPermition.HasPermition("Q_Client");
                if (!isCanViewAll)
                {
                    appendSql += "and c.manager_name=? ";
                    parameters.Add(Environmental.Name);
                }

                //1.拼接sql
                string sql = string.Format(BaseSql, appendSql);

                //2.执行方法
                if (!string.IsNullOrEmpty(sql))
                {
                    // If the query throws inside DoWork, the exception is caught there and
                    // e.Result stays null, so the completion handler sets DataTable to null.
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += (sender, e) =>
                    {
                        try
                        {
                        IsLoading = true;
                        DataTable dataTable = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dataTable;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    backgroundWorker.RunWorkerCompleted += (sender, e) =>
                    {
                        DataTable = e.Result as DataTable;
                        IsLoading = false;
                    };
                    // Empties the current grid right away, before the worker starts, so stale rows
                    // are not shown while loading.
                    DataTable?.Clear();
                    backgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the detail dialog with no client set and reloads only if it is saved.
        /// </summary>
        public void Add()
        {
            CustomerDiscountDetailWindow customerDiscountDetailWindow = new CustomerDiscountDetailWindow();
            bool? result = customerDiscountDetailWindow.ShowDialog();
            if (result == true)
            {
                Query();
            }
        }
        /// <summary>
        /// Only CLIENT_ID and CLIENT_NAME are handed to the dialog. The list is queried again when
        /// the dialog returns true.
        /// </summary>
        public void Update()
        {
            if (Row == null)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.PleaseCheckTheData"));       
            }
            else
            {
                CustomerDiscountDetailWindow customerDiscountDetailWindow = new CustomerDiscountDetailWindow();
                (customerDiscountDetailWindow.DataContext as CustomerDiscountDetailViewModel).ClientId = Converter.Convert<int?>(Row["CLIENT_ID"]);
                (customerDiscountDetailWindow.DataContext as CustomerDiscountDetailViewModel).ClientName = Converter.Convert<string>(Row["CLIENT_NAME"]);
                bool? result = customerDiscountDetailWindow.ShowDialog();
                if (result == true)
                {
                    Query();
                }
            }
        }
        public void Delete()
        {
            // A null table gives an empty list, which leads to the "check the data" message.
            List<System.Data.DataRow> dataRowList = DataTable?.AsEnumerable().Where((i) => bool.Parse(i["IsSelected"].ToString())).ToList() ?? new List<System.Data.DataRow>();
            if (dataRowList.Count > 0)
            {
                MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Discount"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.OK)
                {
                    try
                    {
                        List<int> ids = new List<int>();
                        List<System.Data.DataRow> list = new List<System.Data.DataRow>();
                        foreach (System.Data.DataRow dataRow in dataRowList)
                        {
                            ids.Add(Converter.Convert<int>(dataRow["ID"]));
                            list.Add(dataRow);
                        }
                        var postData = new
                        {
                            Ids = ids
                        };
                        string json = JsonConvert.SerializeObject(postData);
                        // The body is {Ids:[...]} holding the ID of each selected row.
                        Result<int?> deleteResult = DataRequest.Post<int?>("/client/discount/delete", json, 300000, true);
                        if (deleteResult.Status == "success")
                        {
                            Toast.Show(Language.Get("Lang.DeleteSuccess"));
                            foreach (DataRow dataRow in list)
                            {
                                // Rows are removed locally only after the server reports success.
                                // The table is then rebuilt and assigned so the grid refreshes.
                                DataTable.Rows.Remove(dataRow);
                            }
                            DataTable = DataTable.DefaultView.ToTable();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + deleteResult.Message);
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
            }
        }
    }
}
