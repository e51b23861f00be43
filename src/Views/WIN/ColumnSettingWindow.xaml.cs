/*
 * Lists the given columns ordered by DisplayIndex and, on OK, returns the ticked ones in that
 * order with fresh indexes.
 */
using CM.Models;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CM.Views.WIN
{
    /// <summary>
    /// 列设置窗口
    /// </summary>
    public partial class ColumnSettingWindow : Window
    {
        private List<Column> _columns;

        //勾选的列，DisplayIndex 按显示顺序编号
        public List<Column> SelectedColumns { get; set; }

        public ColumnSettingWindow(List<Column> columns)
        {
            InitializeComponent();
            _columns = columns.OrderBy(c => c.DisplayIndex).ToList();
            ColumnList.ItemsSource = _columns;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            SelectedColumns = new List<Column>();
            foreach (var column in _columns)
            {
                if (column.IsSelected)
                {
                    // The index is taken before Add, so ticked columns at sorted positions 0, 2
                    // and 5 get 0, 1 and 2, while unticked ones keep theirs.
                    column.DisplayIndex = SelectedColumns.Count;
                    SelectedColumns.Add(column);
                }
            }
            // Setting DialogResult closes the dialog, and ShowDialog returns true.
            DialogResult = true;
        }
    }
}
