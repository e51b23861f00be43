/*
 * Selectable currency entry pairing a name with a nullable exchange rate. Both setters raise
 * change notification, and a null rate stays null rather than becoming zero.
 */
namespace CM.Models
{
    public class Currency: Selectable
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        private decimal? _exchangeRate;

        public decimal? ExchangeRate
        {
            get { return _exchangeRate; }
            set { 
                _exchangeRate = value;
                this.RaisePropertyChanged("ExchangeRate");

            }
        }

    }
}
