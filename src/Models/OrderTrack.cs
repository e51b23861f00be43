/*
 * Holds one tracked record for display and selection. Each property stores its value and then
 * calls RaisePropertyChanged with its own name, so bound views refresh. The constructor fills
 * every property through these setters, so each assignment already raises a notification, and then
 * builds Msg from the code and name. Msg is built only there, so later changes to Code or Name
 * leave it unchanged.
 */
using System;


namespace CM.Models
{
    // 运单
    public class OrderTrack : Selectable
    {
        // 主键
        private int? _id;

        public int? Id {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                // The string passed must match the property name exactly, or views bound to "Id"
                // are not refreshed. The same holds for every setter below.
                RaisePropertyChanged("Id");
            }
        }

        // 客户
        private String _code;

        public String Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
                RaisePropertyChanged("Code");
            }
        }
        // 持柜人
        private String _name;

        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        // 提单号
        private String _alias;

        public String Alias
        {
            get
            {
                return _alias;
            }
            set
            {
                _alias = value;
                RaisePropertyChanged("Alias");
            }
        }
        //状态(在港、提柜在途、空返在途、提柜到场、装货完成、返程、返柜到场)
        private int? trackingStatus;

        public int? TrackingStatus
        {
            get
            {
                return trackingStatus;
            }
            set
            {
                trackingStatus = value;
                RaisePropertyChanged("TrackingStatus");
            }
        }
        //可视消息文本
        private String _Msg;

        public String Msg
        {
            get
            {
                return _Msg;
            }
            set
            {
                _Msg = value;
                RaisePropertyChanged("Msg");
            }
        }

        public OrderTrack(int? id, string code, string name, string alias, int? trackingStatus)
        {
            this.Id = id;
            this.Code = code;
            this.Name = name;
            this.Alias = alias;
            this.TrackingStatus = trackingStatus;
            // Code was assigned just above, so this reads the new value. For example, code "C01"
            // and name "Li" give "C01(Li)". A null name gives "C01()", because string
            // concatenation treats null as empty.
            this.Msg = this.Code + "(" + name + ")";
        }
    }
}
