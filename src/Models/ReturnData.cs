
namespace CM.Models
{
    /// <summary>
    /// Code is a string, so result codes compare as text, not as numbers.
    /// </summary>
    public class ReturnData
    {
        /// <summary>
        /// 返回结果代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 返回值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 返回消息
        /// </summary>
        public string Message { get; set; }
    }
}
