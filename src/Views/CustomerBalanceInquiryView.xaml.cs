/*
 * Code-behind for a user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace CM.Views
{
    public partial class CustomerBalanceInquiryView : UserControl
    {
        public CustomerBalanceInquiryView()
        {
            InitializeComponent();
        }
    }
}
