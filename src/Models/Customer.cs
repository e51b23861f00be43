/*
 * Customer record shaped for WPF binding: every value lives in a private backing field and is
 * exposed through a property whose setter stores the value and then raises change notification
 * under the property's own name through the Selectable base. The setters raise the event on every
 * assignment, even when the new value equals the old one. They accept any value, including null,
 * without checking it. Identity, contact, sender, credit, invoice, taxpayer and audit values sit
 * side by side with no code tying one to another.
 */
using System;

namespace CM.Models
{
    /// <summary>
    /// 客户
    /// </summary>
    public class Customer : Selectable
    {
        /// <summary>
        /// Backing fields. All numbers and dates are nullable, so a freshly created customer
        /// reports null rather than 0 or DateTime.MinValue until a value is assigned.
        /// </summary>
        private int? _id;
        private string _password;
        private string _key;
        private string _name;
        private string _mobilePhone;
        private string _email;
        private string _managerName;
        private string _serviceUserName;
        private string _pickupUserName;
        private int? _source;
        private string _type;
        private string _settlementMode;
        private string _settlerName;
        private string _country;
        private string _province;
        private string _city;
        private string _address;
        private string _postcode;
        private string _qq;
        private string _wechat;
        private string _msn;
        private string _skype;
        private string _telephone;
        private string _fax;
        /// <summary>
        /// A second address block, separate from _country through _postcode; setting one block
        /// never changes the other.
        /// </summary>
        private string _senderName;
        private string _senderCountry;
        private string _senderProvince;
        private string _senderCity;
        private string _senderAddress;
        private string _senderPostcode;
        private string _senderSms;
        private string _senderPhone;
        private string _feature;
        private int? _creditStatus;
        private decimal? _creditLimit;
        private int? _paydays;
        private int? _invoicePrint;
        private int? _invoiceType;
        private string _invoiceTitle;
        private string _taxpayerNum;
        private string _taxpayerName;
        private string _taxpayerPhone;
        private string _businessLicense;
        private string _legalPerson;
        /// <summary>
        /// Field, property and notification string all use the spelling LegaoPersonId, so a rename
        /// must change all three together.
        /// </summary>
        private string _legaoPersonId;
        private string _ceoName;
        private string _bankName;
        private string _bankAccount;
        private string _createUser;
        private DateTime? _createDate;
        private string _modifyUser;
        private DateTime? _modifyDate;
        private int? _status;
        private string _memo;

        /// <summary>
        /// Nullable: null until set, which bindings and callers see as distinct from 0.
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set { _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Held as a plain string like the other properties; nothing in this class transforms it
        /// before storing.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value;
                this.RaisePropertyChanged("Password");

            }
        }

        /// <summary>
        /// Stored and notified like the rest; the class itself gives Key no special role such as
        /// equality or lookup.
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value;
                this.RaisePropertyChanged("Key");

            }
        }

        /// <summary>
        /// The literal passed to RaisePropertyChanged must match the property name exactly, because
        /// a binding listening for Name refreshes only when that string is Name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value;
                this.RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// Stored verbatim with no format or length check, so an empty or whitespace string is kept
        /// as given.
        /// </summary>
        public string MobilePhone
        {
            get { return _mobilePhone; }
            set { _mobilePhone = value;
                this.RaisePropertyChanged("MobilePhone");

            }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value;
                this.RaisePropertyChanged("Email"); }
        }

        /// <summary>
        /// ManagerName, ServiceUserName and PickupUserName hold names as strings, not ids; nothing
        /// here resolves them to user records.
        /// </summary>
        public string ManagerName
        {
            get { return _managerName; }
            set { _managerName = value;
                this.RaisePropertyChanged("ManagerName");

            }
        }

        public string ServiceUserName
        {
            get { return _serviceUserName; }
            set { _serviceUserName = value;
                this.RaisePropertyChanged("ServiceUserName");

            }
        }

        public string PickupUserName
        {
            get { return _pickupUserName; }
            set { _pickupUserName = value;
                this.RaisePropertyChanged("PickupUserName");

            }
        }

        /// <summary>
        /// Source is a bare int? code. The class defines no allowed values, so it accepts any
        /// integer or null.
        /// </summary>
        public int? Source
        {
            get { return _source; }
            set { _source = value;
                this.RaisePropertyChanged("Source"); }
        }

        /// <summary>
        /// Type, SettlementMode and SettlerName are free strings, unlike Source, so their values
        /// are not restricted to numbers.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value;
                this.RaisePropertyChanged("Type"); }
        }

        public string SettlementMode
        {
            get { return _settlementMode; }
            set { _settlementMode = value;
                this.RaisePropertyChanged("SettlementMode");

            }
        }

        public string SettlerName
        {
            get { return _settlerName; }
            set { _settlerName = value;
                this.RaisePropertyChanged("SettlerName");

            }
        }

        /// <summary>
        /// First address block: Country, Province, City, Address and Postcode, each an independent
        /// string with its own notification.
        /// </summary>
        public string Country
        {
            get { return _country; }
            set { _country = value;
                this.RaisePropertyChanged("Country"); }
        }

        public string Province
        {
            get { return _province; }
            set { _province = value;
                this.RaisePropertyChanged("Province");

            }
        }

        public string City
        {
            get { return _city; }
            set { _city = value;
                this.RaisePropertyChanged("City");

            }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value;
                this.RaisePropertyChanged("Address"); }
        }

        public string Postcode
        {
            get { return _postcode; }
            set { _postcode = value;
                this.RaisePropertyChanged("Postcode");

            }
        }

        /// <summary>
        /// Qq, Wechat, Msn and Skype are kept as separate contact strings; any of them may be null
        /// while others are set.
        /// </summary>
        public string Qq
        {
            get { return _qq; }
            set { _qq = value;
                this.RaisePropertyChanged("Qq"); }
        }

        public string Wechat
        {
            get { return _wechat; }
            set { _wechat = value;
                this.RaisePropertyChanged("Wechat");

            }
        }

        public string Msn
        {
            get { return _msn; }
            set { _msn = value;
                this.RaisePropertyChanged("Msn"); }
        }

        public string Skype
        {
            get { return _skype; }
            set { _skype = value;
                this.RaisePropertyChanged("Skype");

            }
        }

        /// <summary>
        /// Telephone and Fax are distinct from MobilePhone and each is notified on its own, so a
        /// form refreshes only the changed field.
        /// </summary>
        public string Telephone
        {
            get { return _telephone; }
            set { _telephone = value;
                this.RaisePropertyChanged("Telephone"); }
        }

        public string Fax
        {
            get { return _fax; }
            set { _fax = value;
                this.RaisePropertyChanged("Fax");

            }
        }

        /// <summary>
        /// Start of the sender block, which mirrors the first address block and adds SenderName,
        /// SenderSms and SenderPhone.
        /// </summary>
        public string SenderName
        {
            get { return _senderName; }
            set { _senderName = value;
                this.RaisePropertyChanged("SenderName"); }
        }

        public string SenderCountry
        {
            get { return _senderCountry; }
            set { _senderCountry = value;
                this.RaisePropertyChanged("SenderCountry");

            }
        }

        public string SenderProvince
        {
            get { return _senderProvince; }
            set { _senderProvince = value;
                this.RaisePropertyChanged("SenderProvince");

            }
        }

        public string SenderCity
        {
            get { return _senderCity; }
            set { _senderCity = value;
                this.RaisePropertyChanged("SenderCity");

            }
        }

        public string SenderAddress
        {
            get { return _senderAddress; }
            set { _senderAddress = value;
                this.RaisePropertyChanged("SenderAddress"); }
        }

        public string SenderPostcode
        {
            get { return _senderPostcode; }
            set { _senderPostcode = value;
                this.RaisePropertyChanged("SenderPostcode");

            }
        }

        /// <summary>
        /// SenderSms and SenderPhone are separate strings; setting one leaves the other as it was.
        /// </summary>
        public string SenderSms
        {
            get { return _senderSms; }
            set { _senderSms = value;
                this.RaisePropertyChanged("SenderSms"); }
        }

        public string SenderPhone
        {
            get { return _senderPhone; }
            set { _senderPhone = value;
                this.RaisePropertyChanged("SenderPhone");

            }
        }

        /// <summary>
        /// Feature is a free-form string; no parsing is done here.
        /// </summary>
        public string Feature
        {
            get { return _feature; }
            set { _feature = value;
                this.RaisePropertyChanged("Feature"); }
        }

        /// <summary>
        /// CreditStatus is an int? code with no defined range in this class.
        /// </summary>
        public int? CreditStatus
        {
            get { return _creditStatus; }
            set { _creditStatus = value;
                this.RaisePropertyChanged("CreditStatus");

            }
        }

        /// <summary>
        /// decimal? keeps amounts exact in base ten. Callers must treat null, meaning no value set,
        /// differently from 0.
        /// </summary>
        public decimal? CreditLimit
        {
            get { return _creditLimit; }
            set { _creditLimit = value;
                this.RaisePropertyChanged("CreditLimit"); }
        }

        /// <summary>
        /// Paydays is an int? count with no lower bound here, so negative values are stored as
        /// given.
        /// </summary>
        public int? Paydays
        {
            get { return _paydays; }
            set { _paydays = value;
                this.RaisePropertyChanged("Paydays");

            }
        }

        /// <summary>
        /// InvoicePrint and InvoiceType are int? codes, stored without validation like
        /// CreditStatus.
        /// </summary>
        public int? InvoicePrint
        {
            get { return _invoicePrint; }
            set { _invoicePrint = value;
                this.RaisePropertyChanged("InvoicePrint"); }
        }

        public int? InvoiceType
        {
            get { return _invoiceType; }
            set { _invoiceType = value;
                this.RaisePropertyChanged("InvoiceType");

            }
        }

        /// <summary>
        /// The invoice and taxpayer strings are independent; filling InvoiceTitle does not copy
        /// into TaxpayerName or the reverse.
        /// </summary>
        public string InvoiceTitle
        {
            get { return _invoiceTitle; }
            set { _invoiceTitle = value;
                this.RaisePropertyChanged("InvoiceTitle"); }
        }

        public string TaxpayerNum
        {
            get { return _taxpayerNum; }
            set { _taxpayerNum = value;
                this.RaisePropertyChanged("TaxpayerNum");

            }
        }

        public string TaxpayerName
        {
            get { return _taxpayerName; }
            set { _taxpayerName = value;
                this.RaisePropertyChanged("TaxpayerName"); }
        }

        public string TaxpayerPhone
        {
            get { return _taxpayerPhone; }
            set { _taxpayerPhone = value;
                this.RaisePropertyChanged("TaxpayerPhone");

            }
        }

        /// <summary>
        /// BusinessLicense, LegalPerson, LegaoPersonId and CeoName are plain strings with no format
        /// rules applied.
        /// </summary>
        public string BusinessLicense
        {
            get { return _businessLicense; }
            set { _businessLicense = value;
                this.RaisePropertyChanged("BusinessLicense"); }
        }

        public string LegalPerson
        {
            get { return _legalPerson; }
            set { _legalPerson = value;
                this.RaisePropertyChanged("LegalPerson");

            }
        }

        public string LegaoPersonId
        {
            get { return _legaoPersonId; }
            set { _legaoPersonId = value;
                this.RaisePropertyChanged("LegaoPersonId"); }
        }

        public string CeoName
        {
            get { return _ceoName; }
            set { _ceoName = value;
                this.RaisePropertyChanged("CeoName");

            }
        }

        /// <summary>
        /// BankName and BankAccount are set separately, so a customer can hold one without the
        /// other.
        /// </summary>
        public string BankName
        {
            get { return _bankName; }
            set { _bankName = value;
                this.RaisePropertyChanged("BankName"); }
        }

        public string BankAccount
        {
            get { return _bankAccount; }
            set { _bankAccount = value;
                this.RaisePropertyChanged("BankAccount");

            }
        }

        /// <summary>
        /// CreateUser/CreateDate and ModifyUser/ModifyDate are plain settable properties; this
        /// class never fills them automatically.
        /// </summary>
        public string CreateUser
        {
            get { return _createUser; }
            set { _createUser = value;
                this.RaisePropertyChanged("CreateUser"); }
        }

        public DateTime? CreateDate
        {
            get { return _createDate; }
            set { _createDate = value;
                this.RaisePropertyChanged("CreateDate");

            }
        }

        public string ModifyUser
        {
            get { return _modifyUser; }
            set { _modifyUser = value;
                this.RaisePropertyChanged("ModifyUser"); }
        }

        /// <summary>
        /// DateTime? keeps whatever Kind the caller supplies; the setter does no conversion to
        /// local or UTC time.
        /// </summary>
        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set { _modifyDate = value;
                this.RaisePropertyChanged("ModifyDate");

            }
        }

        /// <summary>
        /// Status is an int? code stored as given; this class attaches no meaning to particular
        /// values.
        /// </summary>
        public int? Status
        {
            get { return _status; }
            set { _status = value;
                this.RaisePropertyChanged("Status");

            }
        }

        /// <summary>
        /// Memo closes the property list. Adding a property means adding a backing field above and
        /// a matching notification string.
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set { _memo = value;
                this.RaisePropertyChanged("Memo"); }
        }
    }


}
