/*
 * Pairs a name with a string value as a selectable entry. The two-argument constructor assigns
 * through the properties, so each assignment raises a change notification. The parameterless
 * constructor leaves both null.
 */
using System;

namespace CM.Models
{
    public class StringEntry : Selectable
    {
        private string _value;
        private string _name;

        public StringEntry()
        {
        }

        public StringEntry(String aName, String aValue)
        {
            this.Name = aName;
            this.Value = aValue;
        }

        public String Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        //   内容
        public String Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
    }
}
