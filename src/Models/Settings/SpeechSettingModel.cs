/*
 * Serializable tree of speech settings: a voice name, a clamped speed, and prompt texts grouped by
 * check-in, check-out and forward, plus one exception prompt. Each group object is created on
 * first read, so callers can write through a path like CheckIn.InputSuccess without null checks.
 * Each prompt getter fills an unset field from a Language key on first read and stores the result.
 * From then on the field holds whatever Language.Get returned at that moment, even if the language
 * changes, and serializing the object after a read saves that text rather than leaving the prompt
 * unset.
 */
namespace CM.Models.Settings
{
    [System.Serializable]
    public class SpeechSettingModel
    {
        /// <summary>
        /// 声音
        /// </summary>
        public string Voice { get; set; }

        /// <summary>
        /// 语速
        /// </summary>
        private int _speed;
        /// <summary>
        /// Out-of-range values are clamped, not rejected: 15 is stored as 10 and -12 as -10. A
        /// value passed through this setter therefore lies in -10..10; the field starts at 0.
        /// </summary>
        public int Speed 
        { 
            get 
            { 
                return _speed;
            } 
            set
            {
                if (value < -10)
                {
                    value = -10;
                }

                if(value > 10)
                {
                    value = 10;
                }

                _speed = value;
            }
        }
        

        /// <summary>
        /// 入仓
        /// </summary>
        private CheckIn _checkIn;
        /// <summary>
        /// Created on first read; assigning null makes the next read create a fresh group whose
        /// prompts fall back to their defaults.
        /// </summary>
        public CheckIn CheckIn 
        { 
            get 
            {
                if(_checkIn == null)
                {
                    _checkIn = new CheckIn();
                }
                return _checkIn;
            } 
            set => _checkIn = value; 
        }

        /// <summary>
        /// 出仓
        /// </summary>
        private CheckOut _checkOut;
        /// <summary>
        /// Lazily created like CheckIn, for the check-out prompts.
        /// </summary>
        public CheckOut CheckOut 
        {
            get
            {
                if (_checkOut == null)
                {
                    _checkOut = new CheckOut();
                }
                return _checkOut;
            }
            set => _checkOut = value; 
        }

        /// <summary>
        /// 转运
        /// </summary>
        private Forward _forward;
        /// <summary>
        /// Lazily created like CheckIn, for the forward prompts.
        /// </summary>
        public Forward Forward 
        {
            get
            {
                if (_forward == null)
                {
                    _forward = new Forward();
                }
                return _forward;
            }
            set => _forward = value; 
        }

        private string _exception;
        /// <summary>
        /// 异常
        /// </summary>
        public string Exception 
        { 
            // Only null triggers the default here. Unlike the group prompts, an empty or blank
            // text set by the user is kept and returned as it is.
            get
            {
                if (_exception == null)
                {
                    _exception = Core.Proxy.Language.Get("Lang.Speech.Exception");
                }
                return _exception;
            }
            set => _exception = value; 
        }
    }

    /// <summary>
    /// Check-in prompts. Each getter treats a null, empty or whitespace field as unset and fills it
    /// from its own key under Lang.Speech.CheckIn.
    /// </summary>
    [System.Serializable]
    public class CheckIn
    {
        private string _orderRequired;
        /// <summary>
        /// 运单号必填：请输入秒针单号！
        /// </summary>
        public string OrderRequired 
        { 
            get
            {
                // Clearing a prompt to blank text brings back the localized default on the next
                // read rather than an empty prompt. If Language.Get itself returns blank text, the
                // lookup repeats on every read.
                if (string.IsNullOrWhiteSpace(_orderRequired))
                {
                    _orderRequired = Core.Proxy.Language.Get("Lang.Speech.CheckIn.OrderRequired");
                }
                return _orderRequired;
            }
            set => _orderRequired = value; 
        }

        private string _orderProcessed;
        /// <summary>
        /// 运单已处理
        /// </summary>
        public string OrderProcessed
        { 
            get
            {
                if (string.IsNullOrWhiteSpace(_orderProcessed))
                {
                    _orderProcessed = Core.Proxy.Language.Get("Lang.Speech.CheckIn.OrderProcessed");
                }
                return _orderProcessed;
            }
            set => _orderProcessed = value; 
        }

        private string _multiplePiecesWarn;
        /// <summary>
        /// 多件注意啦！
        /// </summary>
        public string MultiplePiecesWarn 
        { 
            get
            {
                if (string.IsNullOrWhiteSpace(_multiplePiecesWarn))
                {
                    _multiplePiecesWarn = Core.Proxy.Language.Get("Lang.Speech.CheckIn.MultiplePiecesWarn");
                }
                return _multiplePiecesWarn;
            }
            set => _multiplePiecesWarn = value; 
        }

        private string _inputSuccess;
        /// <summary>
        /// 录入成功
        /// </summary>
        public string InputSuccess 
        { 
            get
            {
                if (string.IsNullOrWhiteSpace(_inputSuccess))
                {
                    _inputSuccess = Core.Proxy.Language.Get("Lang.Speech.CheckIn.InputSuccess");
                }
                return _inputSuccess;
            }
            set => _inputSuccess = value; 
        }

        private string _weightRequired;
        /// <summary>
        /// 重量必填：请输入或读取重量！
        /// </summary>
        public string WeightRequired 
        { 
            get
            {
                if (string.IsNullOrWhiteSpace(_weightRequired))
                {
                    _weightRequired = Core.Proxy.Language.Get("Lang.Speech.CheckIn.WeightRequired");
                }
                return _weightRequired;
            }
            set => _weightRequired = value; 
        }

        private string _sizeRequired;
        /// <summary>
        /// 尺寸必填：请输入体积！
        /// </summary>
        public string SizeRequired 
        { 
            get
            {
                if (string.IsNullOrWhiteSpace(_sizeRequired))
                {
                    _sizeRequired = Core.Proxy.Language.Get("Lang.Speech.CheckIn.SizeRequired");
                }
                return _sizeRequired;
            }
            set => _sizeRequired = value; 
        }

        private string _sizeRequiredWarn;
        /// <summary>
        /// 尺寸必填：请输入体积！
        /// </summary>
        public string SizeRequiredWarn
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_sizeRequiredWarn))
                {
                    // Reads its own SizeRequiredWarn key, separate from SizeRequired, so each of
                    // the two prompts can be changed without affecting the other.
                    _sizeRequiredWarn = Core.Proxy.Language.Get("Lang.Speech.CheckIn.SizeRequiredWarn");
                }
                return _sizeRequiredWarn;
            }
            set => _sizeRequiredWarn = value;
        }


        private string _passRequired;
        /// <summary>
        /// 通过提示：可以出仓了！
        /// </summary>
        public string PassRequired 
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_passRequired))
                {
                    // Keyed under CheckIn, so it stays independent of CheckOut.PassRequired even
                    // though the two share a property name.
                    _passRequired = Core.Proxy.Language.Get("Lang.Speech.CheckIn.PassRequired");
                }
                return _passRequired;
            }
            set => _passRequired = value; 
        }

        private string _weightDeviation;
        /// <summary>
        /// 重量偏差过大，请确认！
        /// </summary>
        public string WeightDeviation 
        { 
            get
            {
                if (string.IsNullOrWhiteSpace(_weightDeviation))
                {
                    _weightDeviation = Core.Proxy.Language.Get("Lang.Speech.CheckIn.WeightDeviation");
                }
                return _weightDeviation;
            }
            set => _weightDeviation = value; 
        }
    }

    /// <summary>
    /// Check-out prompts, filled the same way as CheckIn but from keys under Lang.Speech.CheckOut.
    /// Properties sharing a name with CheckIn therefore keep separate texts.
    /// </summary>
    [System.Serializable]
    public class CheckOut
    {
        private string _orderRequired;
        /// <summary>
        /// 运单号必填：请输入秒针单号！
        /// </summary>
        public string OrderRequired
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_orderRequired))
                {
                    _orderRequired = Core.Proxy.Language.Get("Lang.Speech.CheckOut.OrderRequired");
                }
                return _orderRequired;
            }
            set => _orderRequired = value;
        }

        private string _orderProcessed;
        /// <summary>
        /// 运单已处理
        /// </summary>
        public string OrderProcessed
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_orderProcessed))
                {
                    _orderProcessed = Core.Proxy.Language.Get("Lang.Speech.CheckOut.OrderProcessed");
                }
                return _orderProcessed;
            }
            set => _orderProcessed = value;
        }



        private string _orderRepeated;
        /// <summary>
        /// 运单已识别重复
        /// </summary>
        public string OrderRepeated
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_orderRepeated))
                {
                    // OrderRepeated, ServiceReject and MoneyRequired appear only in this group;
                    // CheckIn has no matching properties.
                    _orderRepeated = Core.Proxy.Language.Get("Lang.Speech.CheckOut.OrderRepeated");
                }
                return _orderRepeated;
            }
            set => _orderRepeated = value;
        }


        private string _multiplePiecesWarn;
        /// <summary>
        /// 多件注意啦！
        /// </summary>
        public string MultiplePiecesWarn
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_multiplePiecesWarn))
                {
                    _multiplePiecesWarn = Core.Proxy.Language.Get("Lang.Speech.CheckOut.MultiplePiecesWarn");
                }
                return _multiplePiecesWarn;
            }
            set => _multiplePiecesWarn = value;
        }

        private string _inputSuccess;
        /// <summary>
        /// 录入成功
        /// </summary>
        public string InputSuccess
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_inputSuccess))
                {
                    _inputSuccess = Core.Proxy.Language.Get("Lang.Speech.CheckOut.InputSuccess");
                }
                return _inputSuccess;
            }
            set => _inputSuccess = value;
        }

        private string _serviceReject;
        /// <summary>
        /// 服务和收件地不允许出仓
        /// </summary>
        public string ServiceReject
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_serviceReject))
                {
                    _serviceReject = Core.Proxy.Language.Get("Lang.Speech.CheckOut.ServiceReject");
                }
                return _serviceReject;
            }
            set => _serviceReject = value;
        }

        private string _moneyRequired;
        /// <summary>
        /// 金额必填：请输入付款金额！
        /// </summary>
        public string MoneyRequired
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_moneyRequired))
                {
                    _moneyRequired = Core.Proxy.Language.Get("Lang.Speech.CheckOut.MoneyRequired");
                }
                return _moneyRequired;
            }
            set => _moneyRequired = value;
        }

        private string _passRequired;
        /// <summary>
        /// 通过提示：可以出仓了！
        /// </summary>
        public string PassRequired
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_passRequired))
                {
                    _passRequired = Core.Proxy.Language.Get("Lang.Speech.CheckOut.PassRequired");
                }
                return _passRequired;
            }
            set => _passRequired = value;
        }
    }

    /// <summary>
    /// Forward prompts, filled the same way from keys under Lang.Speech.Forward.
    /// </summary>
    [System.Serializable]
    public class Forward
    {
        private string _inputSuccess;
        /// <summary>
        /// 录入成功
        /// </summary>
        public string InputSuccess
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_inputSuccess))
                {
                    _inputSuccess = Core.Proxy.Language.Get("Lang.Speech.Forward.InputSuccess");
                }
                return _inputSuccess;
            }
            set => _inputSuccess = value;
        }

        private string _bag;
        /// <summary>
        /// 包裹进入口袋！
        /// </summary>
        public string Bag
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_bag))
                {
                    // Whitespace counts as unset here too, so a cleared Bag prompt reverts to its
                    // localized default.
                    _bag = Core.Proxy.Language.Get("Lang.Speech.Forward.Bag");
                }
                return _bag;
            }
            set => _bag = value;
        }
    }
}
