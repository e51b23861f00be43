/*
 * Service-provider record for data binding: each setter stores its value and raises
 * PropertyChanged with its own property name, so bound views refresh, and IsSelected comes from
 * Selectable for tick lists. Setters raise the event even when the new value equals the old one.
 * Id and Status are nullable, so either can be left without a value.
 */
namespace CM.Models
{
    // 服务商
    public class ServiceProvider : Selectable
    {
        // 主键
        private int? _id;
        /// <summary>
        /// The string passed to RaisePropertyChanged must match the property name exactly, here and
        /// in every setter below, or bindings on that property stop updating.
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        // 服务商名称
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        // 地址
        private string _address;
        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged("Address");
            }
        }
        // 联系人
        private string _contact;
        public string Contact
        {
            get { return _contact; }
            set
            {
                _contact = value;
                RaisePropertyChanged("Contact");
            }
        }
        // 电话
        private string _phone;
        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                RaisePropertyChanged("Phone");
            }
        }
        // 账号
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
        // 状态
        private short? _status;
        /// <summary>
        /// Nullable short, so a query or binding can leave it unset; DynamicDataProviderTests
        /// expects 1 here for the seeded provider row with status 1.
        /// </summary>
        public short? Status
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
    }
}
