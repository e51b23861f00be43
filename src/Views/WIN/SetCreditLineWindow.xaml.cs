/*
 * On load, the window runs the QueryCommand of its SetCreditLineViewModel DataContext; any other
 * DataContext throws.
 */
using CM.ViewModels;
using System.Windows;

namespace CM.Views.WIN
{
    /// <summary>
    /// 设置信用额度窗口
    /// </summary>
    public partial class SetCreditLineWindow : Window
    {
        public SetCreditLineWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as SetCreditLineViewModel).QueryCommand.Execute(null);
        }
    }
}
