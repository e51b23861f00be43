/*
 * Lets a user edit one client's discount rows, one row per express model, in a dialog. Choosing a
 * client with Client sets ClientId and ClientName and calls Query, which loads that client's rows
 * with the stored fractions shown as percentages. AddLine and DeleteLine change only the in-memory
 * table. Detail edits a row's special-discount text in a child dialog. Save checks every row,
 * turns the percentages back into fractions and posts the whole set as JSON. On success it sets
 * the window's DialogResult to true, which the opening screen uses to decide whether to reload.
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
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace CM.ViewModels
{
  public  class CustomerDiscountDetailViewModel: NotificationObject
    {
        /// <summary>
        /// The permission is read once, here. ClientDiscountAuth holds a visibility name, "Visible"
        /// or "Collapsed", as a string for view bindings, and it follows IsDisplayM.
        /// </summary>
        public CustomerDiscountDetailViewModel()
        {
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
            DetailCommand = new DelegateCommand(Detail);
            // Save and Close take the hosting Window as the command parameter, because they close
            // or set the result of that window.
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(Close);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
            ClientCommand = new DelegateCommand(Client);
        }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand DetailCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand DeleteLineCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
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
        /// ClientId and ClientName change only when the picker returns true. Query then replaces
        /// the table, so unsaved edits for the previous client are dropped.
        /// </summary>
        public void Client()
        {
            ClientSelectWindow clientSelectWindow = new ClientSelectWindow();
            bool? result = clientSelectWindow.ShowDialog();
            if (result == true)
            {
                ClientId = clientSelectWindow.ClientId;
                ClientName = clientSelectWindow.ClientName;
                Query();
            }
        }

        /// <summary>
        /// The currently selected grid row. Detail reads it and writes back into it.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }

        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }

        public string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; RaisePropertyChanged("ClientName"); }
        }

        /// <summary>
        /// Stays null until a client is picked or the opening screen sets it. Save refuses to post
        /// while it is null.
        /// </summary>
        public int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set { _clientId = value; RaisePropertyChanged("ClientId"); }
        }

        /// <summary>
        /// Discounts are stored as fractions and multiplied by 100 for display, so a stored 0.85
        /// shows as 85, and Save divides by 100 again. SPECIAL is '✔' when special_discount has a
        /// nonzero length and '✘' otherwise, because nvl turns the null length of an empty value
        /// into 0. Detail keeps the same mark after editing.
        /// </summary>
        public void Query()
        {
            string sql = @"
                select t.id,
                       t.client_id,
                       t.discount0 * 100 as discount0,
                       t.discount1 * 100 as discount1,
                       t.discount2 * 100 as discount2,
                       t.create_user,
                       t.create_date,
                       t.modify_user,
                       t.modify_date,
                       t.status,
                       t.memo,
                       m.id                 express_model_id,
                       m.name               express_model_name,
                       c.name               client_name,
                       c.manager_name,
                       t.special_discount,
                       decode(nvl(length(t.special_discount),0),0,'✘','✔') special 
                  from t_client_discount t
                  left join t_express_model m
                    on t.express_model_id = m.id
                  left join t_client c
                    on t.client_id = c.id
                 where t.client_id = ?
                ";
            try
            {
                // The old rows are cleared first. If the query throws, the grid is left empty and
                // only the message is shown.
                DataTable?.Clear();
                // ClientId is the only positional parameter. The returned table must carry an
                // IsSelected column, because DeleteLine reads it.
                DataTable = DataRequest.Query(sql, new object[] { ClientId }, DataColumnUtils.IsSelectedDefaultFalse, false);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Does nothing when no row is selected. The child dialog receives the row ID and the
        /// current special text, and the row changes only if the dialog returns true.
        /// </summary>
        public void Detail()
        {
            if (Row != null)
            {
                CustomerDiscountSpecialWindow customerDiscountSpecialWindow = new CustomerDiscountSpecialWindow();
                (customerDiscountSpecialWindow.DataContext as CustomerDiscountSpecialViewModel).Id = Converter.Convert<int?>(Row["ID"]);
                (customerDiscountSpecialWindow.DataContext as CustomerDiscountSpecialViewModel).Special = Converter.Convert<string>(Row["SPECIAL_DISCOUNT"]);
                bool? result = customerDiscountSpecialWindow.ShowDialog();
                if (result==true)
                {
                    Row["SPECIAL_DISCOUNT"]  = (customerDiscountSpecialWindow.DataContext as CustomerDiscountSpecialViewModel).Special;
                    // Recomputes the mark the same way the query does. A DBNull value gives ""
                    // through ToString, so it gets '✘'.
                    if (string.IsNullOrEmpty( Row["SPECIAL_DISCOUNT"].ToString()))
                    {
                        Row["SPECIAL"] = "✘";
                    }
                    else
                    {
                        Row["SPECIAL"] = "✔";
                    }
                }
            }
        }

        public void Close(Window win)
        {
            win.Close();
        }

        /// <summary>
        /// A table exists only after a client has been queried, which is why the message asks for a
        /// client. The new row starts empty. Rebuilding it through DefaultView.ToTable and
        /// assigning the result raises DataTable's change notification, so the grid picks up the
        /// new row.
        /// </summary>
        public void AddLine()
        {
            if (DataTable == null)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Client"));
                return;
            }
            DataRow dataRow = DataTable.NewRow();
            DataTable.Rows.Add(dataRow);
            DataTable = DataTable.DefaultView.ToTable();
        }

        /// <summary>
        /// Selected rows are collected first and removed afterwards, because removing rows while
        /// enumerating DataTable.Rows throws InvalidOperationException. Removal is local only, and
        /// Save sends just the rows that remain.
        /// </summary>
        public void DeleteLine()
        {
            if (DataTable == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                return;
            }
            List<DataRow> list = new List<DataRow>();
            foreach (DataRow dr in DataTable.Rows)
            {
                // Only the exact text "True" counts. A row whose IsSelected is DBNull, such as one
                // added by AddLine, gives "" and is kept.
                if (dr["IsSelected"].ToString().Equals("True"))
                {
                    list.Add(dr);
                }
            }
            foreach (DataRow dr in list)
            {
                DataTable.Rows.Remove(dr);
            }
        }

        public void Save(Window win)
        {
            // 100 serves both as the upper bound of a discount and as the scale between percentage
            // and fraction.
            int percentage = 100;
            if (DataTable == null || DataTable.Rows.Count.Equals(0))
            {
                MessageBox.Show(Language.Get("Lang.NoData"));
                return;
            }
            List<dynamic> dynamicList = new List<dynamic>();
            DataRowCollection rows = DataTable.Rows;
            if (!ClientId.HasValue)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Client"));
                return;
            }
            //寄件方式不能重复
            var expressModels = new Dictionary<int?, bool>();
            // Rows are checked in table order. The first failing check shows a message and
            // returns, so nothing is posted unless every row passes.
            foreach (DataRow dataRow in rows)
            {
                int? expressModelId = Converter.Convert<int?>(dataRow["EXPRESS_MODEL_ID"]);
                decimal? discount0 = Converter.Convert<decimal?>(dataRow["DISCOUNT0"]);
                decimal? discount1 = Converter.Convert<decimal?>(dataRow["DISCOUNT1"]);
                decimal? discount2 = Converter.Convert<decimal?>(dataRow["DISCOUNT2"]);
                string special = Converter.Convert<string>(dataRow["SPECIAL_DISCOUNT"]);

                if (!expressModelId.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.ExpressModel"));
                    return;
                }
                // A row needs at least one of the three discounts. Each discount that is present
                // must lie between 0 and 100 inclusive: 85 passes, while 120 and -1 fail.
                if (!discount0.HasValue && !discount1.HasValue && !discount2.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Discount"));
                    return;
                }
                if (discount0.HasValue && (discount0 < 0 || discount0 > percentage))
                {
                    MessageBox.Show(Language.Get("Lang.Validate.InvalidFormat", "Lang.Discount"));
                    return;
                }
                if (discount1.HasValue && (discount1 < 0 || discount1 > percentage))
                {
                    MessageBox.Show(Language.Get("Lang.Validate.InvalidFormat", "Lang.Discount"));
                    return;
                }
                if (discount2.HasValue && (discount2 < 0 || discount2 > percentage))
                {
                    MessageBox.Show(Language.Get("Lang.Validate.InvalidFormat", "Lang.Discount"));
                    return;
                }
                // Each express model may appear only once. A second row with the same id is
                // rejected, even though earlier rows were valid.
                if (expressModels.ContainsKey(expressModelId))
                {
                    MessageBox.Show(Language.Get("Lang.Validate.Repeat", "Lang.ExpressModel"));
                    return;
                }
                // Converts back to the stored fraction, for example 85 becomes 0.85.
                if (discount0.HasValue)
                {
                    discount0 = discount0 / percentage;
                }
                if (discount1.HasValue)
                {
                    discount1 = discount1 / percentage;
                }
                if (discount2.HasValue)
                {
                    discount2 = discount2 / percentage;
                }

                var item = new
                {
                    ExpressModelId = Converter.Convert<int?>(dataRow["EXPRESS_MODEL_ID"]),
                    Discount0 = discount0,
                    Discount1 = discount1,
                    Discount2 = discount2,
                    SpecialDiscount=special
                };
                // The id is recorded only after all checks pass, so a rejected row never reaches
                // the set.
                expressModels[item.ExpressModelId] = true;
                dynamicList.Add(item);
            }
            //保存表单
            var postData = new
            {
                ClientId = ClientId,
                Discounts = dynamicList
            };
            // The body has the shape {ClientId, Discounts:[{ExpressModelId, Discount0, Discount1,
            // Discount2, SpecialDiscount}]}.
            string json = JsonConvert.SerializeObject(postData);
            Result<int?> result = DataRequest.Post<int?>("/client/discount",json,300000, true);
            if (result.Status == "success")
            {
                Toast.Show(Language.Get("Lang.SaveSuccess"));
                // In WPF, setting DialogResult on a window shown with ShowDialog closes it and
                // makes ShowDialog return true, and the management screen reloads on that.
                win.DialogResult = true;
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
            }
        }
    }
}
