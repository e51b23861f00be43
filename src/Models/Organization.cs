/*
 * Holds one organization record. Each setter stores the value and then raises a change
 * notification named after the property, so editing any field refreshes bound views. No setter
 * compares the old and new value, so assigning an unchanged value still notifies. Type and Status
 * are nullable shorts that hold the numeric codes listed beside them. The create and modify fields
 * carry audit data that nothing here fills in.
 */
using System;


namespace CM.Models
{
    // 网点
    public class Organization : Selectable 
    {
        // 主键
        private int? _id;
        /// <summary>
        /// Nullable, so an unset key stays null rather than 0.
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
        // 网点名称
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
        // 网点代码
        private string _alias;
        public string Alias
        {
            get { return _alias; }
            set
            {
                _alias = value;
                RaisePropertyChanged("Alias");
            }
        }
        //类型(0客户、1总公司、2分公司、3网点)
        private short? _type;
        /// <summary>
        /// The setter accepts any short or null without checking it against the listed codes.
        /// </summary>
        public short? Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }
        //账单地址

        private string _address;
        /// <summary>
        /// Stored as one free-text string; the address is not split into parts here.
        /// </summary>
        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged("Address");
            }
        }
        //固定联系人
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
        //固定联系电话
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
        // 创建人员
        private string _createUser;
        public string CreateUser
        {
            get { return _createUser; }
            set
            {
                _createUser = value;
                RaisePropertyChanged("CreateUser");
            }
        }
        // 创建日期
        private DateTime? _createDate;
        /// <summary>
        /// CreateDate and ModifyDate are nullable, so an unset date stays null instead of
        /// DateTime.MinValue.
        /// </summary>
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
        public string ModifyUser
        {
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
        // 日志状态（0正常、-1删除）
        private short? _status;
        /// <summary>
        /// A record marked -1 is still an ordinary object here; nothing in this class hides or
        /// skips it.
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
