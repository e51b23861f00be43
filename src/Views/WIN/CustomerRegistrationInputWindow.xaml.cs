/*
 * On load, the window runs the QueryCommand of its CustomerRegistrationInputViewModel DataContext;
 * any other DataContext makes the call throw.
 */
using CM.ViewModels;
using System.Windows;

namespace CM.Views.WIN
{
    /// <summary>
    /// 客户注册信息修改窗口
    /// </summary>
    public partial class CustomerRegistrationInputWindow : Window
    {
        public CustomerRegistrationInputWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as CustomerRegistrationInputViewModel).QueryCommand.Execute(null);
        }
    }
}
