/*
 * Holds a name, code, type and a dictionary mapping property names to notes. Assigning Properties
 * rebuilds PropertyList with one entry per key. PropertyList is the only property here that raises
 * a change notification, so views should bind to it.
 */
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CM.Models
{
    public class ServiceProviderConnectionMessage : NotificationObject
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _code;
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _type;
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private Dictionary<string, string> _properties;
        public Dictionary<string, string> Properties
        {
            get { return _properties; }
            set
            {
                _properties = value;
                // Each key becomes an entry's Name and its dictionary value becomes Memo, with
                // Value set empty. For example, {"user": "login name"} yields Name "user", Value
                // "", Memo "login name". Reassigning Properties discards any values already held
                // in the old list. A null dictionary fails in the foreach after the field has
                // already been stored.
                var propertyList = new List<ServiceProviderConnectionProperty>();
                foreach (var item in _properties)
                {
                    var propertyItem = new ServiceProviderConnectionProperty();
                    propertyItem.Name = item.Key;
                    propertyItem.Value = "";
                    propertyItem.Memo = item.Value;
                    propertyList.Add(propertyItem);
                }
                this.PropertyList = propertyList;
            }
        }

        private List<ServiceProviderConnectionProperty> _propertyList;
        public List<ServiceProviderConnectionProperty> PropertyList
        {
            get { return _propertyList; }
            set
            {
                _propertyList = value;
                RaisePropertyChanged("PropertyList");
            }
        }
    }
}
