/*
 * Hosts the main window, whose click handler opens the cache-reload dialog as a modal child.
 */
using CM.Views.WIN;
using System.Windows;

namespace CM
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        //打开重新加载缓存窗口
        private void ReloadCache_Click(object sender, RoutedEventArgs e)
        {
            var w = new ReloadCacheWindow();
            w.Owner = this;
            // ShowDialog blocks until the dialog closes.
            w.ShowDialog();
        }
    }
}
