/*
 * Holds one receipt, a payment taken from a client. Each setter stores the value and then raises a
 * change notification named after its property. The class is internal, so only this assembly can
 * use it. The codes for status and payment method are plain nullable ints, not enums, so any
 * integer or null is accepted without checks. The client is referenced only by ClientId and the
 * receipt image only by ImageId, not by objects.
 */
using System;

namespace CM.Models
{
    // 收款单
    internal class Receipt : Selectable
    {
        // 主键
        private long? _id;
        /// <summary>
        /// Long rather than int, so ids beyond Int32.MaxValue (2147483647) fit. ImageId is long for
        /// the same range.
        /// </summary>
        public long? Id
        {
            get { return _id; }
            set {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        // 客户Id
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
        // 金额
        private decimal? _amount;
        /// <summary>
        /// Amount and OriginalAmount are kept separately. Nothing here converts between them or
        /// checks that they agree with Currency.
        /// </summary>
        public decimal? Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                RaisePropertyChanged("Amount");
            }
        }
        // 原始金额
        private decimal? _originalAmount;
        public decimal? OriginalAmount
        {
            get { return _originalAmount; }
            set
            {
                _originalAmount = value;
                RaisePropertyChanged("OriginalAmount");
            }
        }
        // 货币类型
        private string _currency;
        /// <summary>
        /// Free text; the setter enforces no currency code format.
        /// </summary>
        public string Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
                RaisePropertyChanged("Currency");
            }
        }
        // 发票号
        private string _invoiceNum;
        /// <summary>
        /// InvoiceNum, DocNum and RefNum are independent strings. This class requires none of them
        /// to be unique or non-empty.
        /// </summary>
        public string InvoiceNum
        {
            get { return _invoiceNum; }
            set
            {
                _invoiceNum = value;
                RaisePropertyChanged("InvoiceNum");
            }
        }
        // 票据号
        private string _docNum;
        public string DocNum
        {
            get { return _docNum; }
            set
            {
                _docNum = value;
                RaisePropertyChanged("DocNum");
            }
        }
        // 流水号
        private string _refNum;
        public string RefNum
        {
            get { return _refNum; }
            set
            {
                _refNum = value;
                RaisePropertyChanged("RefNum");
            }
        }
        // 账户
        private string _account;
        public string Account
        {
            get { return _account; }
            set
            {
                _account = value;
                RaisePropertyChanged("Account");
            }
        }
        // 摘要
        private String _description;
        public String Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged("Description");
            }
        }
        // 创建人员
        private string _createUser;
        /// <summary>
        /// Audit fields are set by the code that creates or edits the receipt; the setters do not
        /// stamp them.
        /// </summary>
        public string CreateUser {
            get { return _createUser; }
            set
            {
                _createUser = value;
                RaisePropertyChanged("CreateUser");
            }
        }
        // 创建日期
        private DateTime? _createDate ;
        public DateTime? CreateDate
        {
            get { return _createDate; }
            set
            {
                _createDate = value;
                RaisePropertyChanged("CreateDate");
            }
        }
        // 修改人员
        private string _modifyUser;
        public string ModifyUser { 
            get { return _modifyUser; }
            set
            {
                _modifyUser = value;
                RaisePropertyChanged("ModifyUser");
            }
        }
        // 修改日期
        private DateTime? _modifyDate;
        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                _modifyDate = value;
                RaisePropertyChanged("ModifyDate");
            }
        }
        // 状态（0正常、-1删除、3冲账审核中、4冲账）
        private int? _status;
        /// <summary>
        /// A value outside the listed codes is stored as is. Nothing in this class moves a receipt
        /// between those states.
        /// </summary>
        public int? Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }
        // 备注
        private string _memo;
        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged("Memo");
            }
        }

        // 收款话单图片id
        private long? _imageId;
        public long? ImageId
        {
            get { return _imageId; }
            set
            {
                _imageId = value;
                RaisePropertyChanged("ImageId");
            }
        }

        // 收款客户经理（备注表之外的）
        private string _managerName;
        /// <summary>
        /// A plain name string kept apart from ClientId, so it is not looked up from the client
        /// record here.
        /// </summary>
        public string ManagerName
        {
            get { return _managerName; }
            set
            {
                _managerName = value;
                RaisePropertyChanged("ManagerName");
            }
        }

        // 1现金2支付宝3微信4银行5其他
        private int? _payWay;
        /// <summary>
        /// A code outside 1 to 5, or null, is stored unchanged. This class has no mapping from
        /// codes to names.
        /// </summary>
        public int? PayWay
        {
            get { return _payWay; }
            set
            {
                _payWay = value;
                RaisePropertyChanged("PayWay");
            }
        }
    }
}
