/*
 * Bindable grid column description. Path, the two extra selection flags and ActualWidth raise
 * change notification through the Selectable base, while Header and DisplayIndex are
 * auto-properties that raise none.
 */
using Core.Proxy;
using System;

namespace CM.Models
{
    [Serializable]
    public class Column : Selectable, IComparable
    {
        private string _path;
        public string Path
        {
            get { return _path; }
            set
            {
                _path = value;
                RaisePropertyChanged("Path");
            }
        }

        public string Header { get; set; }

        public int DisplayIndex { get; set; }

        /// <summary>
        /// Orders columns by DisplayIndex ascending, so sorting a list puts them in display order:
        /// DisplayIndex 2 against 5 gives -1, 5 against 2 gives 1, and equal indexes give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (this == null&&obj==null)
            {
                return 0;
            }
            if (DisplayIndex < (obj as Column).DisplayIndex)
            {
                return -1;
            }
            else if (DisplayIndex > (obj as Column).DisplayIndex)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        private bool _isSelected1 = false;
        public bool IsSelected1
        {
            get { return _isSelected1; }
            set
            {
                _isSelected1 = value;
                RaisePropertyChanged("IsSelected1");
            }
        }

        private bool _isSelected2 = false;
        public bool IsSelected2
        {
            get { return _isSelected2; }
            set
            {
                 _isSelected2 = value;
                RaisePropertyChanged("IsSelected2");
            }
        }
        /// <summary>
        /// Holds a width set from outside; nothing in this class measures it.
        /// </summary>
        private double _actualWidth;
        public double ActualWidth
        {
            get { return _actualWidth; }
            set { 
                _actualWidth = value;
                this.RaisePropertyChanged("ActualWidth");
            }
        }


    }
}
