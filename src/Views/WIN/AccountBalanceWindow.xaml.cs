/*
 * Once loaded, the window runs the QueryCommand of its AccountBalanceViewModel DataContext so data
 * shows at once; any other DataContext makes the call throw.
 */
using CM.ViewModels.CM;
using System.Windows;

namespace CM.Views.WIN
{
    /// <summary>
    /// 账户余额窗口
    /// </summary>
    public partial class AccountBalanceWindow : Window
    {
        public AccountBalanceWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as AccountBalanceViewModel).QueryCommand.Execute(null);
        }
    }
}
