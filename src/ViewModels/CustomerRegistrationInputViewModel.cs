/*
 * Shows and updates one customer's registration contact details. The constructor checks the
 * W_ClientAuditing permission and exposes the result both as a flag and as a Visible or Collapsed
 * string for binding. Query loads the customer with the set Id into Data as a column-to-value
 * dictionary; Update and UpdateAndSave read the same keys back, build matching JSON payloads and
 * post them to /client/update. The two differ only in the type value they send, 1 or 2, and in
 * UpdateAndSave also requiring a mobile phone and an email. A successful post closes the dialog
 * with a true result.
 */
using CM.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using Newtonsoft.Json;

using Core.Proxy;
using CM.Models;

namespace CM.ViewModels
{
    public class CustomerRegistrationInputViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand<Window> UpdateAndSaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

        /// <summary>
        /// This flag and ClientAuditingAuth come from the same permission check, so they start out
        /// in agreement; setting one later does not update the other.
        /// </summary>
        private bool _isDisplayM;

        public bool IsDisplayM
        {
            get
            {
                return _isDisplayM;
            }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }

        private string _clientAuditingAuth;
        /// <summary>
        /// 操作属性
        /// </summary>
        public string ClientAuditingAuth
        {
            get { return _clientAuditingAuth; }
            set
            {
                _clientAuditingAuth = value;
                RaisePropertyChanged("ClientAuditingAuth");
            }
        }

        /// <summary>
        /// Must be set before Query runs; with no value Query does nothing and Data stays null,
        /// which makes both update methods return at once.
        /// </summary>
        private int? _id;
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Keys are the upper-case column names the update methods read, such as NAME and
        /// MOBILE_PHONE; a missing key throws when they index it.
        /// </summary>
        private Dictionary<string, object> _data;
        public Dictionary<string, object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        public CustomerRegistrationInputViewModel()
        {
            IsDisplayM = UserPermition.HasPermition("W_ClientAuditing");
            if (IsDisplayM)
            {
                // The strings match the names of WPF Visibility values, so a view can bind to them
                // to show or hide elements by permission.
                ClientAuditingAuth = "Visible";
            }
            else
            {
                ClientAuditingAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<Window>(Update);
            UpdateAndSaveCommand = new DelegateCommand<Window>(UpdateAndSave);
            CloseCommand = new DelegateCommand<Window>(Close);
        }
        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            if (!Id.HasValue)
            {
                return;
            }

            try
            {
                // The left join keeps customers that have no payment row, since their p.bill_type
                // is then null; a customer whose payment rows all have a bill type yields no row.
                // The ? placeholder is bound to Id by position.
                var sql = $@" 
                                                select t.id,
                                                       t.mobile_phone,
                                                       t.telephone,
                                                       t.email,
                                                       t.name,
                                                       t.manager_name,
                                                       t.qq,
                                                       t.wechat,
                                                       t.msn,
                                                       t.skype,
                                                       t.fax,
                                                       t.country,
                                                       t.province,
                                                       t.city,
                                                       t.address,
                                                       p.pay_account
                                                  from t_client t left join t_client_payment p
                                                         on t.id = p.client_id where "
            + $@" p.bill_type is null and t.id=?";

                // Data is replaced only when the query succeeds; on an exception the previous Data
                // stays and a message with the exception text is shown.
                Data = DataRequest.QueryDictionary(sql, new object[] { Id }, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询失败" + "\r\n" + $"{ex.Message}");
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void Update(Window win)
        {

            if (Data == null)
            {
                return;
            }
            // Name is the only required field here; an empty name stops the update with a message
            // and nothing is posted.
            if (Data["NAME"].ToString() == "")
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                return;
            }

            try
            {
                // Every text field maps a null value to an empty string, so the payload carries
                // empty strings rather than nulls; id is converted to a nullable int.
                var obj = new
                {
                    id = Converter.Convert<int?>(Data["ID"]),
                    name = Data["NAME"] == null ? "" : Data["NAME"].ToString(),
                    telephone = Data["TELEPHONE"] == null ? "" : Data["TELEPHONE"].ToString(),
                    mobilePhone = Data["MOBILE_PHONE"] == null ? "" : Data["MOBILE_PHONE"].ToString(),
                    email = Data["EMAIL"] == null ? "" : Data["EMAIL"].ToString(),
                    managerName = Data["MANAGER_NAME"] == null ? "" : Data["MANAGER_NAME"].ToString(),
                    country = Data["COUNTRY"] == null ? "" : Data["COUNTRY"].ToString(),
                    province = Data["PROVINCE"] == null ? "" : Data["PROVINCE"].ToString(),
                    city = Data["CITY"] == null ? "" : Data["CITY"].ToString(),
                    address = Data["ADDRESS"] == null ? "" : Data["ADDRESS"].ToString(),
                    qq = Data["QQ"] == null ? "" : Data["QQ"].ToString(),
                    wechat = Data["WECHAT"] == null ? "" : Data["WECHAT"].ToString(),
                    msn = Data["MSN"] == null ? "" : Data["MSN"].ToString(),
                    skype = Data["SKYPE"] == null ? "" : Data["SKYPE"].ToString(),
                    fax = Data["FAX"] == null ? "" : Data["FAX"].ToString(),
                    type = 1,
                };
                // Newtonsoft serializes the anonymous object with its property names as written,
                // so id, mobilePhone, managerName and the rest are the JSON keys the endpoint
                // receives.
                var data = JsonConvert.SerializeObject(obj);
                var result = DataRequest.Post<int?>("/client/update", data, 300000, true);

                // Only the status string success counts as done, and the dialog then closes with a
                // true result. Any other status shows a failure message and leaves the dialog open
                // so the user can retry.
                if (result.Status == "success")
                {
                    Toast.Show(Language.Get("Lang.UpdateSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                }

            }
            catch (Exception ex)
            {
                // Request or serialization errors show their message and leave the dialog open.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Same post as Update but stricter: mobile phone and email must be non-empty as well as
        /// the name, and the payload sends type 2 instead of 1.
        /// </summary>
        public void UpdateAndSave(Window win)
        {
            if (Data == null)
            {
                return;
            }
            if (Data["NAME"].ToString() == "")
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                return;
            }
            // Checks run in the order name, mobile phone, email, and only the first failing one is
            // reported.
            if (string.IsNullOrEmpty(Data["MOBILE_PHONE"].ToString()))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.MobliePhone"));
                return;
            }
            if (string.IsNullOrEmpty(Data["EMAIL"].ToString()))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Email"));
                return;
            }

            try
            {
                // Builds the same fields as Update; only type differs, 2 here.
                var obj = new
                {
                    id = Converter.Convert<int?>(Data["ID"]),
                    name = Data["NAME"] == null ? "" : Data["NAME"].ToString(),
                    telephone = Data["TELEPHONE"] == null ? "" : Data["TELEPHONE"].ToString(),
                    mobilePhone = Data["MOBILE_PHONE"] == null ? "" : Data["MOBILE_PHONE"].ToString(),
                    email = Data["EMAIL"] == null ? "" : Data["EMAIL"].ToString(),
                    managerName = Data["MANAGER_NAME"] == null ? "" : Data["MANAGER_NAME"].ToString(),
                    country = Data["COUNTRY"] == null ? "" : Data["COUNTRY"].ToString(),
                    province = Data["PROVINCE"] == null ? "" : Data["PROVINCE"].ToString(),
                    city = Data["CITY"] == null ? "" : Data["CITY"].ToString(),
                    address = Data["ADDRESS"] == null ? "" : Data["ADDRESS"].ToString(),
                    qq = Data["QQ"] == null ? "" : Data["QQ"].ToString(),
                    wechat = Data["WECHAT"] == null ? "" : Data["WECHAT"].ToString(),
                    msn = Data["MSN"] == null ? "" : Data["MSN"].ToString(),
                    skype = Data["SKYPE"] == null ? "" : Data["SKYPE"].ToString(),
                    fax = Data["FAX"] == null ? "" : Data["FAX"].ToString(),
                    type = 2
                };
                var data = JsonConvert.SerializeObject(obj);
                var result = DataRequest.Post<int?>("/client/update", data, 300000, true);

                // Handled as in Update: success closes with a true result, anything else keeps the
                // dialog open.
                if (result.Status == "success")
                {
                    Toast.Show(Language.Get("Lang.UpdateSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close(Window win)
        {
            // Closes without setting DialogResult, so the caller sees no true result and nothing
            // is posted.
            win.Close();
        }
    }
}
