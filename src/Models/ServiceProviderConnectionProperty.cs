/*
 * One named parameter used to connect to a service provider, with its value and a memo; each
 * setter raises PropertyChanged under its own property name so bindings refresh. Unlike
 * ServiceProvider it does not derive from Selectable, so it has no IsSelected.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace CM.Models
{
    // 服务商对接参数
    public class ServiceProviderConnectionProperty : NotificationObject
    {
        // 参数名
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
        // 参数值
        private string _value;
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        // 说明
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
