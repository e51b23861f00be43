/*
 * Wraps one type string as a selectable item whose setter raises a change notification.
 */
using System;


namespace CM.Models
{
    public class ReplenishmentType : Selectable
    {
        private String _type;

        public String Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }
    }
}
