/*
 * Serializable store of saved DataGrid column layouts keyed by grid Id. Its getter creates an
 * empty dictionary whenever the field is null, so callers can index Setting without a null check.
 */
using System;
using System.Collections.Generic;

namespace CM.Models.Settings
{
    [Serializable]
    public class ColumnSettingModel
    {
        private Dictionary<string, List<Column>> _setting;
        public Dictionary<string, List<Column>> Setting
        {
            get
            {
                if (_setting == null)
                {
                    _setting = new Dictionary<string, List<Column>>();
                }
                return _setting;
            }
            set => _setting = value;
        }
    }
}
