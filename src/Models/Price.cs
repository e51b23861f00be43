/*
 * Holds a price record: a name, customs and fuel fees, a discount and audit fields. Each setter
 * raises a change notification named after its property. All amounts are nullable decimals, so an
 * unset fee stays null rather than 0. No setter checks ranges or signs.
 */
using System;


namespace CM.Models
{
    public class Price : Selectable
    {
        // 主键
        private int? _id;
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
        // 关税
        private decimal? _customsFee;
        /// <summary>
        /// Decimal keeps fee amounts exact in base ten, avoiding the rounding that double would add
        /// to values like 0.1.
        /// </summary>
        public decimal? CustomsFee
        {
            get { return _customsFee; }
            set
            {
                _customsFee = value;
                RaisePropertyChanged("CustomsFee");
            }
        }
        // 燃油附加费
        private decimal? _fuelFee;
        public decimal? FuelFee
        {
            get { return _fuelFee; }
            set
            {
                _fuelFee = value;
                RaisePropertyChanged("FuelFee");
            }
        }
        // 折扣(%)
        private decimal? _discount;
        /// <summary>
        /// The label marks this as a percentage. Nothing in this class converts it or applies it to
        /// the fees.
        /// </summary>
        public decimal? Discount
        {
            get { return _discount; }
            set
            {
                _discount = value;
                RaisePropertyChanged("Discount");
            }
        }
        // 创建人员
        private string _createUser;
        /// <summary>
        /// Audit fields are plain values; the setters never fill in a user or a timestamp
        /// themselves.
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
        /// A record marked -1 is stored like any other; nothing in this class treats it
        /// differently.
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
