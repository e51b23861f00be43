/*
 * Bindable user record. Each setter stores the value and then calls RaisePropertyChanged with its
 * own property name, so bound views refresh on every assignment, including one that repeats the
 * current value. The two timestamp getters fill themselves with the current time on first read
 * when nothing has been set. The other properties are plain fields with no validation or
 * conversion, and contact details and the birthday stay as the strings they are given.
 */
using System;

namespace CM.Models
{
    /// <summary>
    /// RaisePropertyChanged, called by each setter, comes from the Selectable base chain.
    /// </summary>
    public class User : Selectable
    {
        private string _id;
        /// <summary>
        /// The new modifier hides an Id member of the base chain. Code holding the object as
        /// Selectable reaches that member instead, and this setter never touches it.
        /// </summary>
        public new string Id
        {
            get => _id;
            set
            {
                _id = value;
                RaisePropertyChanged(nameof(Id));
            }
        }

        private string _account;

        /// <summary>
        /// 用户账号
        /// </summary>
        public  string Account
        {

            get => _account;
            set
            {
                _account = value;
                RaisePropertyChanged(nameof(Account));
            }
        }

        private string _password;
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                RaisePropertyChanged(nameof(Password));
            }
        }

        private string _name;
        /// <summary>
        /// 用户名称
        /// </summary>
        public  string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }


        /// <summary>
        /// Organization, role, gender and status are nullable, so an absent value reads as null and
        /// can be told apart from 0.
        /// </summary>
        private int? _organizationId;
        /// <summary>
        /// 用户所属机构
        /// </summary>
        public int? OrganizationId
        {
            get => _organizationId;
            set
            {
                _organizationId = value;
                RaisePropertyChanged(nameof(OrganizationId));
            }
        }

        private int? _roleId;

        /// <summary>
        /// 用户角色
        /// </summary>
        public int? Roleid
        {
            get => _roleId;
            set
            {
                _roleId = value;
                RaisePropertyChanged(nameof(Roleid));
            }
        }

        private string _kind;
        /// <summary>
        /// 用户类型
        /// </summary>
        public string Kind
        {
            get => _kind;
            set
            {
                _kind = value;
                RaisePropertyChanged(nameof(Kind));
            }
        }

        private int? _gender;
        /// <summary>
        /// 性别
        /// </summary>
        public  int? Gender
        {
            get => _gender;
            set
            {
                _gender = value;
                RaisePropertyChanged(nameof(Gender));
            }
        }

        /// <summary>
        /// Birthday is kept as text; no date parsing or format check happens here.
        /// </summary>
        private string _birthday;
        /// <summary>
        /// 生日
        /// </summary>
        public  string Birthday
        {
            get => _birthday;
            set
            {
                _birthday = value;
                RaisePropertyChanged(nameof(Birthday));
            }
        }

        private string _phone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public  string Phone
        {
            get => _phone;
            set
            {
                _phone = value;
                RaisePropertyChanged(nameof(Phone));
            }
        }

        private string _email;
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public  string Email
        {
            get => _email;
            set
            {
                _email = value;
                RaisePropertyChanged(nameof(Email));
            }
        }

        private string _departmant;
        /// <summary>
        /// 用户部门
        /// </summary>
        public  string Departmant
        {
            get => _departmant;
            set
            {
                _departmant = value;
                RaisePropertyChanged(nameof(Departmant));
            }
        }

        private string _createUser;
        /// <summary>
        /// 创建者
        /// </summary>
        public  string CreateUser
        {
            get => _createUser;
            set
            {
                _createUser = value;
                RaisePropertyChanged(nameof(CreateUser));
            }
        }

        private DateTime? _createDate;
        /// <summary>
        /// 创建日期
        /// </summary>
        public  DateTime? CreateDate
        {
            get
            {
                // An unset creation date becomes the time of this first read and is kept, with no
                // change notification. The property therefore never reads as null, and assigning
                // null makes the next read stamp a new time.
                if (!_createDate.HasValue)
                {
                    _createDate = DateTime.Now;
                }

                return _createDate;
            }
            set
            {
                _createDate = value;
                RaisePropertyChanged(nameof(CreateDate));
            }
        }

        private string _modifyUser;

        /// <summary>
        /// 修改者
        /// </summary>
        public  string ModifyUser
        {
            get => _modifyUser;
            set
            {
                _modifyUser = value;
                RaisePropertyChanged(nameof(ModifyUser));
            }
        }

        private DateTime? _modifyDate;

        /// <summary>
        /// 修改日期
        /// </summary>
        public  DateTime? ModifyDate
        {
            get
            {
                // Stamped on first read like CreateDate, so an unset modification date records
                // when it was first read, not when anything changed.
                if (!_modifyDate.HasValue)
                {
                    _modifyDate = DateTime.Now;
                }

                return _modifyDate;
            }
            set
            {
                // Assigning a value raises the notification, unlike the silent stamp made by the
                // getter.
                _modifyDate = value;
                RaisePropertyChanged(nameof(ModifyDate));
            }
        }

        private int? _status;

        /// <summary>
        /// 用户状态
        /// </summary>
        public  int? Status
        {
            get => _status;
            set
            {
                _status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }

        private string _memo;

        /// <summary>
        /// 备注
        /// </summary>
        public  string Memo
        {
            get => _memo;
            set
            {
                _memo = value;
                RaisePropertyChanged(nameof(Memo));
            }
        }

        private string _qq;

        /// <summary>
        /// QQ
        /// </summary>
        public  string Qq
        {
            get => _qq;
            set
            {
                _qq = value;
                RaisePropertyChanged(nameof(Qq));
            }
        }

        private string _wechat;

        /// <summary>
        /// 微信
        /// </summary>
        public  string Wechat
        {
            get => _wechat;
            set
            {
                _wechat = value;
                RaisePropertyChanged(nameof(Wechat));
            }
        }


        private string _skype;
        /// <summary>
        /// Skype
        /// </summary>
        public  string Skype
        {
            get => _skype;
            set
            {
                _skype = value;
                RaisePropertyChanged(nameof(Skype));
            }
        }

        private string _msn;
        /// <summary>
        /// MSN
        /// </summary>
        public  string Msn
        {
            get => _msn;
            set
            {
                _msn = value;
                RaisePropertyChanged(nameof(Msn));
            }
        }
    }
}
