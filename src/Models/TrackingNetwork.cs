/*
 * Holds one tracking website record with its id, name, URL, status, memo and audit fields. Each
 * setter raises a change notification named after its property. Nullable<T> is the same type as
 * T?, so Nullable<int> here equals the int? used in the other models.
 */
using System;

namespace CM.Models
{
    // 快递查询网站
    public class TrackingNetwork : Selectable
    {
        private Nullable<int> id;
        public Nullable<int> Id
        {
            get { return id; }
            set
            {
                id = value;
                RaisePropertyChanged("Id");
            }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }
        private string url;
        /// <summary>
        /// The URL is stored as given. Nothing checks its format or adds a scheme, so an empty or
        /// malformed address is kept.
        /// </summary>
        public string Url
        {
            get { return url; }
            set
            {
                url = value;
                RaisePropertyChanged("Url");
            }
        }

        private string createUser;
        /// <summary>
        /// Audit fields are plain data that the setters do not fill in themselves.
        /// </summary>
        public string CreateUser
        {
            get { return createUser; }
            set
            {
                createUser = value;
                RaisePropertyChanged("CreateUser");
            }
        }

        private Nullable<DateTime> createDate;
        public Nullable<DateTime> CreateDate
        {
            get { return createDate; }
            set
            {
                createDate = value;
                RaisePropertyChanged("CreateDate");
            }
        }
        private string modifyUser;
        public string ModifyUser
        {
            get { return modifyUser; }
            set
            {
                modifyUser = value;
                RaisePropertyChanged("ModifyUser");
            }
        }

        private Nullable<DateTime> modifyDate;
        public Nullable<DateTime> ModifyDate
        {
            get { return modifyDate; }
            set
            {
                modifyDate = value;
                RaisePropertyChanged("ModifyDate");
            }
        }
        private Nullable<short> status;
        /// <summary>
        /// A -1 record is stored and exposed like any other by this class.
        /// </summary>
        public Nullable<short> Status
        {
            get { return status; }
            set
            {
                status = value;
                RaisePropertyChanged("Status");
            }
        }

        private string memo;
        public string Memo
        {
            get { return memo; }
            set
            {
                memo = value;
                RaisePropertyChanged("Memo");
            }
        }
    }

}
