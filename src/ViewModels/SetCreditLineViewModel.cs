/*
 * Edits the settlement mode, payment days and credit limit of one client. Query loads that
 * client's row into the Data dictionary by Id, so Id must be set first. Update posts the edited
 * values back to the client service and closes the dialog on success. The balance permission is
 * read at construction into a visibility string for the view.
 */
using Core.Proxy;
using CM.Data;
using CM.Models;
using CM.Utils;
using Newtonsoft.Json;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;

namespace CM.ViewModels
{
    public class SetCreditLineViewModel : NotificationObject
    {

        #region 绑定树
        /// <summary>
        /// Unlike the other commands, this setter is public.
        /// </summary>
        public DelegateCommand QueryCommand { get; set; }
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

        private bool _isDisplayM;
        public bool IsDisplayM { get => _isDisplayM; set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); } }

        private string _clientBalanceAuth;
        public string ClientBalanceAuth { get => _clientBalanceAuth; set { _clientBalanceAuth = value; RaisePropertyChanged("ClientBalanceAuth"); } }

        private int? _id;
        public int? Id { get => _id; set { _id = value; RaisePropertyChanged("Id"); } }
        private string _clientName;
        public string ClientName { get => _clientName; set { _clientName = value; RaisePropertyChanged("ClientName"); } }
        private Dictionary<string, object> _data;
        public Dictionary<string, object> Data { get => _data; set { _data = value; RaisePropertyChanged("Data"); } }
        #endregion

        public SetCreditLineViewModel()
        {
            IsDisplayM = UserPermition.HasPermition("W_ClientBalance");

            if (IsDisplayM)
            {
                ClientBalanceAuth = "Visible";
            }
            else
            {
                // Collapsed hides the bound element without reserving layout space.
                ClientBalanceAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<Window>(Update);
            CloseCommand = new DelegateCommand<Window>(Close);
        }
        public void Query()
        {
            try
            {
                // Filters on the client Id alone; Id is the only parameter.
                string sql = $@"
                                 select
		                                c. id as clientid,
		                                c. name as clientname,
		                                c.settlement_mode,
                                        c.paydays,
		                                c.credit_limit
		                                from t_client c where c.id=?";

                // Query errors are only shown in a message, and Data keeps its previous value.
                this.Data = Core.Proxy.DataRequest.QueryDictionary(sql, new object[] { Id }, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Does nothing until Query has filled Data. A key missing from the dictionary throws, and
        /// the catch shows it in a message.
        /// </summary>
        public void Update(Window win)
        {
            if (this.Data != null)
            {
                try
                {
                    //序列最外层对象
                    var updata = new
                    {
                        id = Converter.Convert<int?>(this.Id),
                        settlementMode = Converter.Convert<string>(this.Data["SETTLEMENT_MODE"]),
                        creditLimit = Converter.Convert<string>(this.Data["CREDIT_LIMIT"]),
                        paydays = Converter.Convert<int?>(this.Data["PAYDAYS"])
                    };


                    string jsonData = JsonConvert.SerializeObject(updata);
                    var r = DataRequest.Post<int?>("/client/update", jsonData);

                    if (r.Status == "success")
                    {
                        Toast.Show(Core.Proxy.Language.Get("Lang.UpdateSuccess"));
                        // Setting DialogResult closes the dialog and lets the caller see the save
                        // succeeded; a failed save leaves it open.
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Core.Proxy.Language.Get("Lang.UpdateFailed") + ":" + r.Message);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        public void Close(Window win)
        {
            win.Close();
        }
    }
}
