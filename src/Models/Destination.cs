/*
 * Selectable destination entry: id, name, code, alias and two expression strings, each property
 * storing its value and raising change notification under its own name.
 */
namespace CM.Models
{
    public class Destination:Selectable
    {
        private int? _id;

        /// <summary>
        /// Nullable, so null reports an unset id rather than 0.
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set { 
                _id = value;
                this.RaisePropertyChanged("Id");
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

        /// <summary>
        /// Held as raw text. Nothing in this class compiles, parses or checks the expression, so an
        /// invalid pattern is stored without error.
        /// </summary>
        private string _postcodeExpression;

        public string PostcodeExpression
        {
            get { return _postcodeExpression; }
            set { 
                _postcodeExpression = value;
                this.RaisePropertyChanged("PostcodeExpression");
            }
        }

        private string _phoneExpression;

        public string PhoneExpression
        {
            get { return _phoneExpression; }
            set { 
                _phoneExpression = value;
                this.RaisePropertyChanged("PhoneExpression");
            }
        }

        /// <summary>
        /// Code and Alias are separate from Name; setting one never updates the others.
        /// </summary>
        private string _code;

        public string Code
        {
            get { return _code; }
            set { 
                _code = value;
                this.RaisePropertyChanged("Code");
            }
        }

        private string _alias;

        public string Alias
        {
            get { return _alias; }
            set { 
                _alias = value;
                this.RaisePropertyChanged("Alias");
            }
        }

    }
}
