/*
 * Holds a named permission with a description, and the constructor can set its inherited
 * IsSelected flag.
 */
using System;

namespace CM.Models
{
    public class Permission : Selectable
    {
        private string _name;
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

        /// <summary>
        /// Being public, this field can be written directly, which skips the notification that
        /// Describe raises.
        /// </summary>
        public string _describe;

        public string Describe
        {
            get
            {
                return _describe;
            }
            set
            {
                _describe = value;
                RaisePropertyChanged("Describe");
            }
        }

        public Permission()
        {
        }

        public Permission(string name, bool? isSelected)
        {
            this.Name = name;
            // A null flag counts as not selected, since null == true is false. Only an explicit
            // true selects the entry.
            this.IsSelected = isSelected == true;
        }
    }
}
