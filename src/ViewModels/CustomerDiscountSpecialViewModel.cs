/*
 * Lets a user edit a customer's special discount rules as grid rows and turns them back into a
 * JSON string. The caller sets Special, then Query builds DataTable with fixed columns and fills
 * it from that JSON, scaling each stored discount by 100 for display. AddLine and DeleteLine edit
 * the rows in place and assume Query has already created DataTable. Save checks every row, divides
 * the discounts by 100 again, writes the resulting JSON array back to Special and closes the
 * dialog with a true result.
 */
using CM.Data;
using CM.Models;
using CM.Utils;
using Core.Proxy;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace CM.ViewModels
{
    public class CustomerDiscountSpecialViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand DetailCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        /// <summary>
        /// 删除行命令
        /// </summary>
        public DelegateCommand DeleteLineCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                this.RaisePropertyChanged("Row");
                this.RaisePropertyChanged("IsReadOnly");
            }
        }
        private DataTable _dataList;
        public DataTable DataList
        {
            get { return _dataList; }
            set
            {
                _dataList = value;
                this.RaisePropertyChanged("DataList");
            }
        }

        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }
        private int? _id;

        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }
        private List<Destination> _dataDes;

        public List<Destination> DataDes
        {
            get { return _dataDes; }
            set
            {
                _dataDes = value;
                this.RaisePropertyChanged("DataDes");
            }
        }

        /// <summary>
        /// True while no Row is set; the Row setter raises a change for this property too, since it
        /// has no field of its own.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return Row == null;
            }
        }

        /// <summary>
        /// Holds the JSON array of discount rules; it is both the input read by Query and the
        /// output written by Save, and an empty string means no rules.
        /// </summary>
        private string _special;

        public string Special {
            get
            {
                return _special;
            }
            set
            {
                _special = value;
                this.RaisePropertyChanged("Special");
            }
        }

        public CustomerDiscountSpecialViewModel()
        {
            DataDes = new DynamicDataProvider().Destination;

            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(Close);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
        }
        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            // Each Query starts from a new table, so rows from an earlier call are dropped rather
            // than duplicated. The weight and discount columns get no type and so default to
            // string.
            DataTable = new DataTable();
            DataTable.Columns.Add("DES", typeof(string));
            DataTable.Columns.Add("WEIGHTBEGIN");
            DataTable.Columns.Add("WEIGHTEND");
            DataTable.Columns.Add("FILEDISCOUNT");
            DataTable.Columns.Add("PAKAGEDISCOUNT");
            DataTable.Columns.Add("WATERBAGDISCOUNT");
            // Adds the selection column that DeleteLine reads by the name IsSelected.
            DataTable.Columns.Add(DataColumnUtils.IsSelectedDefaultFalse);

            DataGridInit();
        }
        /// <summary>
        /// 数据初始化
        /// </summary>
        private void DataGridInit()
        {
            var json = Special;
            // An empty Special, which Save writes when there are no rows, leaves the table with
            // its columns but no rows.
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            DataRow row = null;

            // The cast requires the JSON to be an array at its top level; any other shape throws
            // here.
            JArray jarr = (JArray)JsonConvert.DeserializeObject(json);

            if (jarr != null)
            {

                foreach (JToken item in jarr)
                {
                    row = DataTable.NewRow();
                    row["DES"] = Converter.Convert<string>(item["des"]);
                    // A missing or null key casts to null, so absent weights and discounts stay
                    // empty instead of becoming zero.
                    row["WEIGHTBEGIN"]= (double?)item["weightBegin"];
                    row["WEIGHTEND"] = (double?)item["weightEnd"];
                    var fileDiscount = (double?)item["fileDiscount"];
                    var packageDiscount = (double?)item["pakageDiscount"];
                    var waterDiscount= (double?)item["waterbagDiscount"];
                    // Stored discounts are fractions and the grid shows percentages: 0.85 in the
                    // JSON appears as 85. Save applies the reverse step.
                    row["FILEDISCOUNT"] = fileDiscount == null ? (double?)null : fileDiscount * 100;
                    row["PAKAGEDISCOUNT"] = packageDiscount == null ? (double?)null : packageDiscount * 100;
                    row["WATERBAGDISCOUNT"] = waterDiscount == null ? (double?)null : waterDiscount * 100;
                    DataTable.Rows.Add(row);
                }
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close(Window win)
        {
            win.Close();
        }
        /// <summary>
        /// 添加行命令
        /// </summary>
        public void AddLine()
        {
            DataRow dr = DataTable.NewRow();
            DataTable.Rows.Add(dr);
        }
        /// <summary>
        /// 删除行
        /// </summary>
        public void DeleteLine()
        {
            List<DataRow> list = new List<DataRow>();
            // Selected rows are gathered first and removed in a second loop, because removing from
            // Rows while enumerating it would break the enumeration.
            foreach (DataRow item in DataTable.Rows)
            {
                // The value is compared by its string form, so a DBNull cell, whose string is
                // empty, counts as not selected.
                if (item["IsSelected"].ToString().Equals("True"))
                {
                    list.Add(item);
                }
            }
            foreach (DataRow item in list)
            {
                this.DataTable.Rows.Remove(item);
            }            
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Save(Window win)
        {
            // Save before Query leaves DataTable null; the user is told there is no data and
            // Special is kept.
            if (DataTable == null)
            {
                MessageBox.Show(Language.Get("Lang.NoData"));
                return;
            }

            var data = new List<object>();

            var rows = DataTable.Rows;
            foreach (DataRow item in rows)
            {
                var des = Converter.Convert<string>(item["DES"]);
                var weightBegin= Converter.Convert<double?>(item["WEIGHTBEGIN"]);
                var weightEnd = Converter.Convert<double?>(item["WEIGHTEND"]);
                var fileDiscount = Converter.Convert<double?>(item["FILEDISCOUNT"]);
                var packageDiscount= Converter.Convert<double?>(item["PAKAGEDISCOUNT"]);
                var waterDiscount = Converter.Convert<double?>(item["WATERBAGDISCOUNT"]);

                // Validation stops at the first bad row with a message, leaving Special unchanged
                // and the dialog open, so rows are saved only if each has a destination, at least
                // one weight bound and at least one discount.
                if (string.IsNullOrEmpty(des))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Des"));
                    return;
                }
                if (weightBegin == null && weightEnd == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Weight"));
                    return;
                }
                if (fileDiscount == null && packageDiscount == null && waterDiscount==null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Discount"));
                    return;
                }

                // Turns the entered percentage back into a fraction: 90 becomes 0.9, matching the
                // scaling in DataGridInit.
                fileDiscount = fileDiscount == null ? (double?)null : fileDiscount / 100;
                packageDiscount = packageDiscount == null ? (double?)null : packageDiscount / 100;
                waterDiscount = waterDiscount == null ? (double?)null : waterDiscount / 100;

                // The names pakageDiscount and waterbagDiscount must match the keys DataGridInit
                // reads, or saved discounts would not load back into the grid.
                var obj = new { des, weightBegin, weightEnd, fileDiscount,pakageDiscount=packageDiscount,waterbagDiscount=waterDiscount };
                data.Add(obj);
            }

            var json = JsonConvert.SerializeObject(data);
            // A table with no rows serializes to [], which is stored as an empty string so that
            // DataGridInit skips it next time.
            Special = json == "[]" ? "" : json;
            win.DialogResult = true;
        }
    }
}
