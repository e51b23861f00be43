using System;
using System.Data;

namespace CM.Models.Settings
{
    /// <summary>
    /// Null on WeightError or CostError means no tolerance has been set, which is distinct from a
    /// tolerance of zero. The bag tables start null and nothing here creates them.
    /// </summary>
    [Serializable]
    public class OrderInputPreSettingModel
    {
        /// <summary>
        /// 自动读取计费重量
        /// </summary>
        public bool IsReadWeight { get; set; }
        /// <summary>
        /// 自动读取快递类型
        /// </summary>
        public bool IsReadExpressModel { get; set; }
        /// <summary>
        /// 自动读取服务类型
        /// </summary>
        public bool IsReadServiceType { get; set; }
        /// <summary>
        /// 自动读取目的地
        /// </summary>
        public bool IsReadDes { get; set; }
        /// <summary>
        /// 回单自动打印
        /// </summary>
        public bool IsAutoPrint { get; set; }



        /// <summary>
        /// 读取电子秤
        /// </summary>
        public bool IsElectronicBalanceWeight { get; set; }
        /// <summary>
        /// 是否开启出货语音播报
        /// </summary>
        public bool IsReadOutVoice { get; set; }


        /// <summary>
        /// 重量误差
        /// </summary>
        public decimal? WeightError { get; set; }

        /// <summary>
        /// 费用误差
        /// </summary>
        public decimal? CostError { get; set; }

        /// <summary>
        /// 袋号
        /// </summary>
        public DataTable BagNumData { get; set; }
        /// <summary>
        /// No default value; stays null until assigned.
        /// </summary>
        public DataTable BagRuleData { get; set; }
    }
}
