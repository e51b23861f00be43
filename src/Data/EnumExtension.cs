/*
 * A XAML markup extension that returns, for a chosen TypeEnum member, the value of the same-named
 * property on a new EnumProvider. ProvideValue creates the provider, copies Optional onto it, then
 * finds the property by reflection from the member's name. An unset Type or a name with no
 * matching property yields null.
 */
using System;
using System.Windows.Markup;

namespace CM.Data
{
    public class EnumExtension : MarkupExtension
    {
        /// <summary>
        /// Each member name is matched against a property name on EnumProvider, so renaming one
        /// side without the other makes ProvideValue return null.
        /// </summary>
        public enum TypeEnum
        {
            CooperationState,
            ApportionType,
            CompesationType,
            OrganizationType,
            OperationType,
            ActivityType,
            Status,
            Gender,
            InvoiceType,
            ClientStatus,
            ClientSource,
            ClientType,
            BillingMode,
            VolumetricType,
            VolumetricMethod,
            UserStatus,
            PriceType,
            DateType,
            OrderStatus,
            TotalOrderStatus,
            PaymentMethod,
            InputType,
            TrackStatus,
            LabelType,
            CostLableType,
            GoodsType,
            InputDataType,
            PaymentType,
            PaymentStatus,
            BillStatus,
            CostCategory,
            MatchingMethod,
            BillType,
            TrackingSource,
            OrderCollectionStatus,
            ReceiveResult,
            ReceiveStatus,
            SendStatus,
            OrderEditField,
            OrderQueryField,
            BusinessRecord,
            Source,
            OrderCancelStatus,
            PickUpStatus,
            PayMethod,
            RefundState,
            OrderReturnStatus,
            QuestionType,
            OrderCheckStatus,
            IsQuestion,
            Chargeback,
            TostBillStatus
        }

        public TypeEnum? Type { get; set; }
        public bool Optional { get; set; } = false;

        public EnumExtension()
        {
        }

        /// <summary>
        /// Lets markup pass the type as a positional argument instead of setting Type by name.
        /// </summary>
        public EnumExtension(TypeEnum type)
        {
            this.Type = type;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Type.HasValue)
            {
                // A fresh provider per call keeps one usage's Optional from affecting another.
                var enumProvider = new EnumProvider();
                enumProvider.Optional = Optional;
                // ToString on the nullable gives the member name, e.g. Gender looks up a property
                // named "Gender".
                var propertyInfo = enumProvider.GetType().GetProperty(Type.ToString());
                return propertyInfo != null ? propertyInfo.GetValue(enumProvider) : null;
            }
            else
            {
                return null;
            }
        }
    }
}
