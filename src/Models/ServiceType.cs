/*
 * Holds one service option with its id, name, provider code, memo and audit fields. Each setter
 * raises a change notification named after its property.
 */
using System;

namespace CM.Models
{
    // 服务可选项数据模型
    public class ServiceType : Selectable
    {
        // id
        private int? _id;
        /// <summary>
        /// An unset id stays null rather than 0.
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

        // type服务名称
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

        // createUserId 创建人员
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

        // createDate 创建日期
        private DateTime? _createDate;
        public DateTime? CreateDate
        {
            get { return _createDate; }
            set
            {
                _createDate = value;
                RaisePropertyChanged("CreateDate");
            }
        }

        // modifyUserId 修改人员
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

        // modifyDate 修改日期
        private string _modifyDate;
        /// <summary>
        /// Unlike CreateDate, this is a string, so it holds whatever text it is given and is not
        /// parsed or checked as a date. Sorting or comparing it with CreateDate needs a conversion
        /// first.
        /// </summary>
        public string ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                _modifyDate = value;
                RaisePropertyChanged("ModifyDate");
            }
        }

        // status 日志状态（0正常、-1删除）
        private short? _status;
        /// <summary>
        /// A -1 entry is stored and treated like any other by this class.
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

        // memo 备注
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

        // 物流商返回的服务名称
        private string _apiCode;
        /// <summary>
        /// Kept separate from Name, so the displayed name can differ from the code the provider
        /// returns. Nothing here maps one to the other.
        /// </summary>
        public string ApiCode
        {
            get { return _apiCode; }
            set
            {
                _apiCode = value;
                RaisePropertyChanged("ApiCode");
            }
        }
    }
}
