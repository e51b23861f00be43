/*
 * Base for rows a list lets the user tick: IsSelected starts false and raises PropertyChanged on
 * every set, even one that keeps the value.
 */
using Microsoft.Practices.Prism.ViewModel;
using System;

namespace CM.Models
{
    // 可勾选的数据项
    [Serializable]
    public class Selectable : NotificationObject
    {
        // 是否选中
        private bool _isSelected = false;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
    }
}
