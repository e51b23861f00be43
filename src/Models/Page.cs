/*
 * Holds one page of query results of element type T, together with its paging counters. Each
 * setter raises a change notification named after its property. The counters are nullable
 * decimals, so they may be unset and, as stored, need not be whole numbers.
 */
using System.Collections.Generic;

namespace CM.Models
{
    internal class Page<T> : Selectable
    {
        // 页数
        private decimal? _pageNum;
        public decimal? PageNum
        {
            get { return _pageNum; }
            set
            {
                _pageNum = value;
                RaisePropertyChanged("PageNum");
            }
        }
        // 一页大小 
        private decimal? _pageSize;
        public decimal? PageSize
        {
            get { return _pageSize; }
            set
            {
                _pageSize = value;
                RaisePropertyChanged("PageSize");
            }
        }
        // 条数
        private decimal? _size;
        public decimal? Size
        {
            get { return _size; }
            set
            {
                _size = value;
                RaisePropertyChanged("Size");
            }
        }
        // 总数
        private decimal? _total;
        public decimal? Total
        {
            get { return _total; }
            set
            {
                _total = value;
                RaisePropertyChanged("Total");
            }
        }
        // list
        private List<T> _list;
        /// <summary>
        /// Replacing the list raises a notification, but adding or removing items in the same list
        /// does not, since List&lt;T&gt; itself sends no change events.
        /// </summary>
        public List<T> List
        {
            get { return _list; }
            set
            {
                _list = value;
                RaisePropertyChanged("List");
            }
        }
    }
}
