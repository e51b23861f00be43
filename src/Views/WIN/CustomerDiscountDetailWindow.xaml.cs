/*
 * On load, the window runs the QueryCommand of its CustomerDiscountDetailViewModel DataContext;
 * any other DataContext makes the call throw.
 */
using CM.ViewModels;
using System.Windows;

namespace CM.Views.WIN
{
    /// <summary>
    /// 客户折扣明细窗口
    /// </summary>
    public partial class CustomerDiscountDetailWindow : Window
    {
        public CustomerDiscountDetailWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as CustomerDiscountDetailViewModel).QueryCommand.Execute(null);
        }
    }
}
