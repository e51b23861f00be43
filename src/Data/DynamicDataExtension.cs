using Core.Proxy;
using System.Reflection;
using System.Windows.Markup;

namespace CM.Data
{
    public class DynamicDataExtension : MarkupExtension
    {
        /// <summary>
        /// 类型枚举
        /// </summary>
        public enum TypeEnum
        {
            /// <summary>
            /// 费用类型
            /// </summary>
            CostModel,

            /// <summary>
            /// 快递模型
            /// </summary>
            ExpressModel,

            /// <summary>
            /// 角色
            /// </summary>
            Role,

            /// <summary>
            /// 组织
            /// </summary>
            Organization,

            /// <summary>
            /// 网点
            /// </summary>
            Site,

            /// <summary>
            /// 服务商
            /// </summary>
            ServiceProvider,

            /// <summary>
            /// 物流服务类型
            /// </summary>
            ServiceType,

            /// <summary>
            /// 费用
            /// </summary>
            ReplenishmentType,

            /// <summary>
            /// 物流时效
            /// </summary>
            SortingRule,

            /// <summary>
            /// 报价表
            /// </summary>
            Price,

            /// <summary>
            /// 物流轨迹
            /// </summary>
            TrackingNetwork,

            /// <summary>
            /// 币别
            /// </summary>
            Currency,

            /// <summary>
            /// 计划任务
            /// </summary>
            Schedule,

            /// <summary>
            /// API服务商
            /// </summary>
            ConnectedServiceProvider,

            /// <summary>
            /// APi物流服务
            /// </summary>
            ConnectedTrackNetwrok,

            /// <summary>
            /// 用户
            /// </summary>
            User,

            /// <summary>
            /// 客户
            /// </summary>
            Client,

            /// <summary>
            /// 失物反馈状态
            /// </summary>
            Action,

            /// <summary>
            /// 目的地
            /// </summary>
            Destination,

            /// <summary>
            /// 物流配置状态
            /// </summary>
            OrderTracks,

            /// <summary>
            /// 物流配置状态
            /// </summary>
            OrderTracksList,

            /// <summary>
            /// 银行账户
            /// </summary>
            BankAccount,

            /// <summary>
            /// 费用标签类型
            /// </summary>
            CostLableType,

            /// <summary>
            /// Members must keep names that match provider properties, as ProvideValue looks them
            /// up by name.
            /// </summary>
            ExpressModelGroup
        }

        /// <summary>
        /// 类型
        /// </summary>
        public TypeEnum? Type { get; set; }

        /// <summary>
        /// 是否缓存
        /// </summary>
        public bool Cache { get; set; } = false;

        /// <summary>
        /// 可选项（是否允许空值）
        /// </summary>
        public bool Optional { get; set; } = false;

        public DynamicDataExtension()
        {

        }

        /// <summary>
        /// Lets the type be given positionally in markup, as {DynamicData Role}.
        /// </summary>
        public DynamicDataExtension(TypeEnum type)
        {
            Type = type;
        }

        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            try
            {
                if (Type.HasValue)
                {
                    // A new provider is built on every ProvideValue call, and Cache and Optional
                    // are copied onto it before the property is read.
                    var provider = new DynamicDataProvider();
                    provider.Cache = Cache;
                    provider.Optional = Optional;
                    // The property is found by the enum member's name, so each TypeEnum name must
                    // match a DynamicDataProvider property exactly; a renamed member or property
                    // makes this quietly return null.
                    PropertyInfo pi = provider.GetType().GetProperty(Type.ToString());
                    if (pi != null)
                    {
                        return pi.GetValue(provider);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // With no Type set, the extension yields null rather than throwing.
                    return null;
                }
            }
            catch (System.Exception)
            {
                // Any exception from the provider, including one thrown inside the property
                // getter, becomes a null value instead of failing the markup load.
                return null;
            }
        }
    }
}
