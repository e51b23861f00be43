// 替代厂商 Core.Proxy 客户端库的 Converter：把查询结果的值转换为所需类型。
using System;
using System.Globalization;

namespace Core.Proxy
{
    public static class Converter
    {
        public static T Convert<T>(object value)
        {
            return (T)To(value, typeof(T));
        }

        //null、DBNull 及（非字符串类型的）空字符串得到默认值；可空类型按其基础类型转换
        internal static object To(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value == DBNull.Value || (value as string == "" && target != typeof(string)))
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
