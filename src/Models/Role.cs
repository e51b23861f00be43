/*
 * Holds one role with its name, description, permission data and audit fields. Each setter raises
 * a change notification named after its property. Permissions are kept in a single string rather
 * than a list of Permission objects, so the format of that string is decided outside this class.
 */
using System;


namespace CM.Models
{
    // 角色
    public class Role : Selectable 
    {
        // 主键
        private int? _id;
        /// <summary>
        /// An unset id stays null. The setter accepts any value, including one that matches another
        /// role's id.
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
        // 名称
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
        // 说明
        private string _description;
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged("Description");
            }
        }
        // 权限
        private string _permission;
        /// <summary>
        /// Stored as one string. Nothing here parses it or relates it to Permission entries, so
        /// changes to those entries do not update this value.
        /// </summary>
        public string Permission
        {
            get { return _permission; }
            set
            {
                _permission = value;
                RaisePropertyChanged("Permission");
            }
        }
        // 创建人员
        private string _createUser;
        /// <summary>
        /// Audit values are plain data; the setters do not stamp the current user or time.
        /// </summary>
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
        /// A role marked -1 is handled no differently from others by this class.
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
    }
}
