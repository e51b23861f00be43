/*
 * Cache-reload window; its code-behind only loads the XAML layout.
 */
using System.Windows;

namespace CM.Views.WIN
{
    public partial class ReloadCacheWindow : Window
    {
        public ReloadCacheWindow()
        {
            InitializeComponent();
        }
    }
}
