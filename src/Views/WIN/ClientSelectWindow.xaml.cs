/*
 * Client-selection window whose Loaded handler runs LoadedCommand on its
 * ClientSelectWindowViewModel DataContext, which must be set beforehand or the call throws. It
 * exposes settable properties for one client id, name and DataRow, and for lists of each.
 */
using CM.ViewModels;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace CM.Views.WIN
{
    /// <summary>
    /// 客户选择窗口
    /// </summary>
    public partial class ClientSelectWindow : Window
    {
        public int? ClientId { get; set; }
        public string ClientName { get; set; }
        public DataRow ReturnRow { get; set; }
        public List<int?> MultipleClientId { get; set; }
        public List<string> MultipleClientName { get; set; }
        public List<DataRow> MultipleReturnRow { get; set; }

        public ClientSelectWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as ClientSelectWindowViewModel).LoadedCommand.Execute(null);
        }
    }
}
