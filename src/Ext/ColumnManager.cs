/*
 * Lets the user choose which columns of a WPF DataGrid are shown, and in what order and width, and
 * remembers that choice between sessions through attached properties. Setting TriggerElement on a
 * grid wires two handlers. Loaded restores the layout saved under the grid's Id. The trigger
 * button's Click opens a column dialog, applies the choice and saves it under that Id. Both paths
 * go through render, which matches saved entries to grid columns by header text, and both read the
 * same serialized ColumnSettingModel.
 */
using CM.Models.Settings;
using CM.Views.WIN;
using Core.Proxy;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace CM.Ext
{
    public class ColumnManager : DependencyObject
    {
        /// <summary>
        /// Key under which this grid's layout is stored in ColumnSettingModel.Setting; with a blank
        /// Id the dialog still rearranges columns, but nothing is saved or restored.
        /// </summary>
        public static readonly DependencyProperty IdProperty
            = DependencyProperty.RegisterAttached("Id", typeof(string), typeof(ColumnManager), new PropertyMetadata(null));
        public static string GetId(DependencyObject obj) { return (string)obj.GetValue(IdProperty); }
        public static void SetId(DependencyObject obj, string value) { obj.SetValue(IdProperty, value); }

        /// <summary>
        /// Set to true once handlers are attached, so a later change of TriggerElement subscribes
        /// no second Loaded or Click handler.
        /// </summary>
        public static readonly DependencyProperty HasBindingTriggerProperty
            = DependencyProperty.RegisterAttached("HasBindingTrigger", typeof(bool), typeof(ColumnManager), new PropertyMetadata(false));
        public static bool GetHasBindingTrigger(DependencyObject obj) { return (bool)obj.GetValue(HasBindingTriggerProperty); }
        public static void SetHasBindingTrigger(DependencyObject obj, bool value) { obj.SetValue(HasBindingTriggerProperty, value); }



        /// <summary>
        /// Setting this on a DataGrid switches the feature on, because OnChanged runs whenever the
        /// value changes.
        /// </summary>
        public static readonly DependencyProperty TriggerElementProperty
            = DependencyProperty.RegisterAttached("TriggerElement", typeof(object), typeof(ColumnManager), new FrameworkPropertyMetadata(null, OnChanged));
        public static object GetTriggerElement(DependencyObject obj) { return obj.GetValue(TriggerElementProperty); }
        public static void SetTriggerElement(DependencyObject obj, object value) { obj.SetValue(TriggerElementProperty, value); }


        private static void OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is DataGrid dg)
            {
                // Handlers are attached only while the flag is false or unset. The flag is raised
                // at the end, so a later trigger change leaves the first button wired and adds
                // nothing.
                if (obj.GetValue(HasBindingTriggerProperty) is bool dt && dt.Equals(false) || !(obj.GetValue(HasBindingTriggerProperty) is bool))
                {
                    // Loaded fires only when the grid is loaded, so TriggerElement must be set
                    // before then for the saved layout to appear on first display.
                    dg.Loaded += Dg_Loaded;


                    var btn = e.NewValue as Button;

                    btn.Click += (sender, rea) =>
                    {
                        // Id is read at click time rather than when the handler is attached, so a
                        // later SetId still decides where the choice is saved.
                        var id = obj.GetValue(IdProperty) as string;
                        var columns = dg.Columns;
                        var list = new List<CM.Models.Column>();


                        for (int i = 0; i < columns.Count; i++)
                        {
                            var column = columns[i];
                            // A leading checkbox column is kept out of the dialog, and render
                            // skips it the same way.
                            if (i == 0 && column is DataGridCheckBoxColumn)
                            {
                                continue;
                            }
                            var col = new CM.Models.Column
                            {
                                Header = column.Header as string,
                                DisplayIndex = column.DisplayIndex,
                                IsSelected = column.Visibility == Visibility.Visible,
                                ActualWidth = column.ActualWidth,
                                Path = column.SortMemberPath
                            };
                            // render uses header text as its only matching key, so a column whose
                            // header is not a non-blank string cannot be managed and is left out.
                            if (string.IsNullOrWhiteSpace(col.Header))
                            {
                                continue;
                            }
                            // For one particular configured server.url, the bill total and paid
                            // amount columns are also not offered in the dialog.
                            if (Language.Get("server.url") == "http://203.0.113.10:8011")
                            {
                                if (col.Header == Language.Get("Lang.TheTotalAmountOfTheBill"))
                                {
                                    continue;
                                }
                                if (col.Header == Language.Get("Lang.AmountOfPaid"))
                                {
                                    continue;
                                } 
                            }

                            list.Add(col);
                        }

                        var w = new ColumnSettingWindow(list);
                        // Only a confirmed dialog changes the grid. The layout is applied first
                        // and stored afterwards, and the stored settings are re-read so entries
                        // for other grid Ids are kept.
                        if (w.ShowDialog() == true)
                        {
                            render(w.SelectedColumns, columns);

                            if (!string.IsNullOrWhiteSpace(id))
                            {
                                var setting = SerializeUtils.Deserialize<ColumnSettingModel>();
                                if (setting == null)
                                {
                                    setting = new ColumnSettingModel();
                                }
                                // The indexer adds or replaces the entry, so each Id keeps only
                                // its latest choice.
                                setting.Setting[id] = w.SelectedColumns;

                                SerializeUtils.Serialize(setting);
                            }
                        }
                    };



                    obj.SetValue(HasBindingTriggerProperty, true);
                }
            }
        }

        /// <summary>
        /// Returns without change when there are no settings, no Id, no entry for the Id, or an
        /// empty entry. Any exception is shown in a message box instead of being thrown.
        /// </summary>
        private static void Dg_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                var dg = sender as DataGrid;
                var id = dg.GetValue(IdProperty) as string;
                var columns = dg.Columns;
                var setting = SerializeUtils.Deserialize<ColumnSettingModel>();
                if (setting == null
                    || string.IsNullOrWhiteSpace(id))
                {
                    return;
                }
                if (setting.Setting.ContainsKey(id))
                {
                    var list = setting.Setting[id];

                    if (list == null || list.Count == 0)
                    {
                        return;
                    }

                    render(list, columns);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// Shows each matched column at its saved index and width, and hides the unmatched ones
        /// after them. x shifts every index past a leading checkbox column. Example: a checkbox
        /// column plus A, B, C and D, with the list holding B at 0 and A at 1. Then x is 1 and len
        /// is 2, so A gets 2 and B gets 1. C gets 3 and len becomes 3, and D gets 4; C and D are
        /// hidden.
        /// </summary>
        private static void render(List<CM.Models.Column> list, ObservableCollection<DataGridColumn> columns)
        {
            var len = list.Count;
            int x = 0;

            if(columns != null && columns.Count > 0 && columns[0] is DataGridCheckBoxColumn)
            {
                x = 1;
            }

            try
            {
                if (list != null && list.Count > 0)
                {
                    // Sorts the caller's own list in place using Column's comparison, so a stored
                    // list keeps this order from then on.
                    list.Sort();
                    for (int i = 0; i < columns.Count; i++)
                    {
                        var column = columns[i];
                        if (i == 0 && column is DataGridCheckBoxColumn)
                        {
                            continue;
                        }

                        var text = column.Header as string;


                        CM.Models.Column selectedColumn = null;

                        // The first entry with an equal header wins, so grid columns that share a
                        // header all take that one entry's index and width.
                        foreach (var col in list)
                        {
                            if (col.Header == text)
                            {
                                selectedColumn = col;
                                break;
                            }
                        }

                        if (selectedColumn != null)
                        {
                            // DisplayIndex must stay below Columns.Count, so it is clamped.
                            // Assigning it also renumbers the other columns, so a later assignment
                            // can move a column placed earlier.
                            column.DisplayIndex = Math.Min(x + selectedColumn.DisplayIndex, columns.Count - 1);
                            column.Visibility = Visibility.Visible;
                            // A saved width of zero leaves the current width alone; any other
                            // value becomes a fixed pixel width.
                            if(selectedColumn.ActualWidth != 0)
                            {
                                column.Width = (DataGridLength)selectedColumn.ActualWidth;
                            }
                        }
                        else
                        {
                            // len starts at the list size and grows by one for each unmatched
                            // column, placing those columns after the chosen ones in grid order.
                            column.DisplayIndex = Math.Min(x + len++, columns.Count - 1);
                            column.Visibility = Visibility.Hidden;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }
    }
}
