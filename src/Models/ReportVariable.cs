/*
 * Describes one report parameter and holds the value entered for it. The descriptive properties
 * are the names, input type, choice lists, default value and the display, edit and required flags.
 * Their setters raise no notification, so views bound to them do not refresh if they change later.
 * The value properties, one per kind of input control, do notify. DateTimeValue also turns an
 * empty date into null.
 */
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;

namespace CM.Models
{
    public class ReportVariable : NotificationObject
    {
        private string _name;
        /// <summary>
        /// 字段中文name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _variable;
        /// <summary>
        /// 字段英文名
        /// </summary>
        public string Variable
        {
            get { return _variable; }
            set { _variable = value; }
        }

        private string _inputType;
        /// <summary>
        /// 输入类型
        /// </summary>
        public string InputType
        {
            get { return _inputType; }
            set { _inputType = value; }
        }

        /// <summary>
        /// Starts null and nothing in this class creates it, so readers must check it before
        /// enumerating.
        /// </summary>
        private Dictionary<string, string> _inputDictionary;
        /// <summary>
        /// inputType为字典时
        /// </summary>
        public Dictionary<string, string> InputDictionary
        {
            get { return _inputDictionary; }
            set { _inputDictionary = value; }
        }

        private string[] _inputEnum;
        /// <summary>
        /// inputType为enum时
        /// </summary>
        public string[] InputEnum
        {
            get { return _inputEnum; }
            set { _inputEnum = value; }
        }

        private string _defaultValue;
        /// <summary>
        /// 字段默认值
        /// </summary>
        public string DefaultValue
        {
            // DefaultValue is a string whatever the input type. Nothing here copies it into
            // TextValue, NumberValue or the other value properties.
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// Bools default to false, so a new variable is hidden, read-only and optional until these
        /// flags are set.
        /// </summary>
        private bool _isDisplay;
        /// <summary>
        /// 是否显示该字段
        /// </summary>
        public bool IsDisplay
        {
            get { return _isDisplay; }
            set { _isDisplay = value; }
        }

        private bool _isEditable;
        /// <summary>
        /// 是否允许修改
        /// </summary>
        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }

        private bool _isRequire;
        /// <summary>
        /// 是否为必填项
        /// </summary>
        public bool IsRequire
        {
            get { return _isRequire; }
            set { _isRequire = value; }
        }

        private string _dictionaryValue;
        /// <summary>
        /// dictionary控件中的值
        /// </summary>
        public string DictionaryValue
        {
            get { return _dictionaryValue; }
            set
            {
                _dictionaryValue = value;
                RaisePropertyChanged("DictionaryValue");
            }
        }

        private string _enumValue;
        /// <summary>
        /// enum控件中的值
        /// </summary>
        public string EnumValue
        {
            get { return _enumValue; }
            set
            {
                _enumValue = value;
                RaisePropertyChanged("EnumValue");
            }
        }

        private DateTime? _dateTimeValue;
        /// <summary>
        /// 时间选择器中的值
        /// </summary>
        public DateTime? DateTimeValue
        {
            get { return _dateTimeValue; }
            set
            {
                // Treats 1 January of year 1 as no date, since default(DateTime) and
                // DateTime.MinValue both fall on that day. Only year, month and day are compared,
                // so a time on that day such as 12:00 is also cleared. For example, setting
                // default(DateTime) stores null, while any later date is kept as given.
                if (value == null || (value.Value.Year == 1 && value.Value.Month == 1 && value.Value.Day == 1))
                {
                    _dateTimeValue = null;
                }
                else
                {
                    _dateTimeValue = value;
                }

                // Raised on every assignment, including when the value was turned into null, so
                // bound controls show the cleared date.
                RaisePropertyChanged("DateTimeValue");
            }
        }

        private string _inValue;
        /// <summary>
        /// Stores any string and notifies, like the other value properties.
        /// </summary>
        public string InValue
        {
            get { return _inValue; }
            set
            {
                _inValue = value;
                RaisePropertyChanged("InValue");
            }
        }

        private decimal? _numberValue;
        /// <summary>
        /// 数值box中的值
        /// </summary>
        public decimal? NumberValue
        {
            get { return _numberValue; }
            set
            {
                _numberValue = value;
                RaisePropertyChanged("NumberValue");
            }
        }

        private string _textValue;
        /// <summary>
        /// 文本框中的值
        /// </summary>
        public string TextValue
        {
            get { return _textValue; }
            set
            {
                _textValue = value;
                RaisePropertyChanged("TextValue");
            }
        }
    }
}
