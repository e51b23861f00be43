/*
 * Export window whose code-behind only loads its XAML layout.
 */
using System.Windows;

namespace CM.Views.WIN
{
    /// <summary>
    /// 导出窗口
    /// </summary>
    public partial class ExportWindow : Window
    {
        public ExportWindow()
        {
            InitializeComponent();
        }
    }
}
