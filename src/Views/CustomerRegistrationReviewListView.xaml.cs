/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace CM.Views
{
    public partial class CustomerRegistrationReviewListView : UserControl
    {
        public CustomerRegistrationReviewListView()
        {
            InitializeComponent();
        }
    }
}
