/*
 * Selectable name/value pair whose value is a nullable int. Both setters raise change
 * notification, so a list item can show Name while exposing Value.
 */
namespace CM.Models
{
    public class IntEntry:Selectable
    {
        private int? _value;

        public int? Value
        {
            get { return _value; }
            set { 
                _value = value;
                this.RaisePropertyChanged("Value");
            }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { 
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }

    }
}
