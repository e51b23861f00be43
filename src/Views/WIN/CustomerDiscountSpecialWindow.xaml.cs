/*
 * On load, the window runs the QueryCommand of its CustomerDiscountSpecialViewModel DataContext;
 * any other DataContext makes the call throw.
 */
using CM.ViewModels;
using System.Windows;

namespace CM.Views.WIN
{
    /// <summary>
    /// 客户特殊折扣窗口
    /// </summary>
    public partial class CustomerDiscountSpecialWindow : Window
    {
        public CustomerDiscountSpecialWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as CustomerDiscountSpecialViewModel).QueryCommand.Execute(null);
        }
    }
}
