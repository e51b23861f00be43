/*
 * Holds the bound fields for an account balance lookup, plus a QueryCommand that posts the client
 * number and payment account to a service and shows either the returned balance or an error. Each
 * property setter raises PropertyChanged so the view refreshes. ClientAddress is only stored and
 * is not sent.
 */
using Core;
using Core.Proxy;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;

namespace CM.ViewModels.CM
{
    public class AccountBalanceViewModel : NotificationObject
    {
        //客户编号
        private int? _clientId;
        //账户余额
        private string _accountBalance;
        //付款账户信息
        private string _paymentAccount;
        //客户地址
        private string _clientAddress;
        //查询按钮
        public DelegateCommand QueryCommand { get; private set; }
        //客户编号
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                this.RaisePropertyChanged("ClientId");
            }
        }
        //账户余额
        public string AccountBalance
        {
            get { return _accountBalance; }
            set
            {
                _accountBalance = value;
                this.RaisePropertyChanged("AccountBalance");
            }
        }    
        //付款账户信息
        public string PaymentAccount
        {
            get { return _paymentAccount; }
            set
            {
                _paymentAccount = value;
                this.RaisePropertyChanged("PaymentAccount");
            }
        }
        //客户地址
        public string ClientAddress
        {
            get { return _clientAddress; }
            set
            {
                _clientAddress = value;
                this.RaisePropertyChanged("ClientAddress");
            }
        }
        //构造
        public AccountBalanceViewModel()
        {
            QueryCommand = new DelegateCommand(this.Query);
        }
        //查询
        public void Query()
        {
            try 
            {
                // Without a ClientId the query does nothing and shows no message.
                if(ClientId != null)
                {
                    Dictionary<String, String> req = new Dictionary<String, String>();
                    //客户账户参数
                    req.Add("clientId", ClientId + "");
                    // The client number is sent as text and a null PaymentAccount as an empty
                    // string, so the JSON always has both keys.
                    req.Add("payAccount", PaymentAccount == null ? "" : PaymentAccount);
                    //序列化为JSON格式
                    var objStr = JsonConvert.SerializeObject(req);
                    //访问账户查询接口
                    Result<string> findPayAccount = DataRequest.Post<string>("/fm/findPayAccount", objStr, 300000, true);
                    //判断
                    if (findPayAccount.Status == "success")
                    {
                        AccountBalance = findPayAccount.Data.ToString();
                        // Assigning the property to itself raises PropertyChanged for
                        // PaymentAccount again.
                        PaymentAccount = PaymentAccount;
                    }
                    else
                    {
                        // A status other than "success" clears the balance and shows the server's
                        // message.
                        AccountBalance = null;
                        MessageBox.Show("查询失败" + "\r\n" + findPayAccount.Message);
                    }
                } 
            } catch (Exception ex) 
            {
                // Any exception shows the error text but leaves AccountBalance as it was.
                MessageBox.Show("查询失败" + "\r\n" + ex.Message);
            }
        }
    }
}
