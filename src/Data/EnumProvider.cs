/*
 * Supplies the value and label pairs that fill option lists: each property getter builds a new
 * list, gets each label from Language.Get with a resource key, and returns it. Most getters also
 * read the shared Optional flag when they run. If it is true, they put a placeholder entry
 * labelled by the "Lang.None" key at index 0, so set Optional before reading a property. IntEntry
 * lists carry numeric codes and StringEntry lists carry string codes. QuestionType is the only
 * list read from the database instead of being written in code.
 */
using CM.Models;
using Core.Proxy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CM.Data
{
    /// <summary>
    /// Its only state is the Optional property, so one instance can serve every list. Changing
    /// Optional on a shared instance changes what every later getter on it returns, including reads
    /// made by other code that holds the same instance.
    /// </summary>
    public class EnumProvider
    {
        /// <summary>
        /// 合作状态
        /// </summary>
        public List<IntEntry> CooperationState
        {
            // Builds the list again on every read and caches nothing. So Language.Get runs once
            // per entry per access, and two reads return two separate List objects.
            get
            {
                // Entries appear in array order, so here 1 comes before 0. Name is the text that
                // Language.Get returns for the key, while Value is the code that callers store or
                // compare.
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.CooperationState.1") },
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Enum.CooperationState.0") },
                }.ToList();
                // Optional is checked at read time, not when the instance is built. With Optional
                // true this list has three entries: the placeholder at index 0, then 1 and 0 at
                // indexes 1 and 2.
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                // The caller owns the returned list, so adding or removing items changes nothing
                // for later reads.
                return list;
            }
        }

        /// <summary>
        /// 止付状态
        /// </summary>
        public List<IntEntry> Chargeback
        {
            // Uses the same codes 1 and 0 as CooperationState, but its labels come from the
            // AutoPay key group, so the same number gets a different caption here.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.AutoPay.1") },
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Enum.AutoPay.0") },
                }.ToList();
                // The placeholder sets only Name and no Value, so code that binds by Value must
                // treat index 0 as the no-choice entry when Optional is on.
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 是否添加可选项(空)
        /// </summary>
        public bool Optional { get; set; }
        /// <summary>
        /// 操作活动类型
        /// </summary>
        public List<StringEntry> ActivityType
        {
            // Holds fourteen string codes, and each key is the ActivityType prefix plus the Value
            // itself. Adding a code therefore needs a matching resource key as well.
            get
            {
                // The Value strings are passed on exactly as written. Whatever stores or compares
                // them must use the same spelling and case, whatever the label keys say.
                var list = new[]
                {
                    new StringEntry(){ Value = "BACK", Name = Language.Get("Lang.Enum.ActivityType.BACK") },
                    new StringEntry(){ Value = "REORDER", Name = Language.Get("Lang.Enum.ActivityType.REORDER") },
                    new StringEntry(){ Value = "DISTORY", Name = Language.Get("Lang.Enum.ActivityType.DISTORY") },
                    new StringEntry(){ Value = "TEMPORARY", Name = Language.Get("Lang.Enum.ActivityType.TEMPORARY") },
                    new StringEntry(){ Value = "IN", Name = Language.Get("Lang.Enum.ActivityType.IN") },
                    new StringEntry(){ Value = "NOYTEXISTS", Name = Language.Get("Lang.Enum.ActivityType.NOYTEXISTS") },
                    new StringEntry(){ Value = "OWERSIZED", Name = Language.Get("Lang.Enum.ActivityType.OWERSIZED") },
                    new StringEntry(){ Value = "MODEISTOP", Name = Language.Get("Lang.Enum.ActivityType.MODEISTOP") },
                    new StringEntry(){ Value = "ABNORMAL", Name = Language.Get("Lang.Enum.ActivityType.ABNORMAL") },
                    new StringEntry(){ Value = "SENDOUT", Name = Language.Get("Lang.Enum.ActivityType.SENDOUT") },
                    new StringEntry(){ Value = "SENDIN", Name = Language.Get("Lang.Enum.ActivityType.SENDIN") },
                    new StringEntry(){ Value = "OUT", Name = Language.Get("Lang.Enum.ActivityType.OUT") },
                    new StringEntry(){ Value = "INTERCEPT", Name = Language.Get("Lang.Enum.ActivityType.INTERCEPT") },
                    new StringEntry(){ Value = "ARREARS", Name = Language.Get("Lang.Enum.ActivityType.ARREARS") },
                }.ToList();
                // With Optional on, the count goes from 14 to 15 and every real code moves down
                // one index.
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 操作类型
        /// </summary>
        public List<StringEntry> OperationType
        {
            // Reuses the first four ActivityType codes, but takes labels from the OperationType
            // key group, whose key suffixes differ from the Value strings.
            get
            {
                // For example, Value "REORDER" shows the text for key
                // Lang.Enum.OperationType.ChangeOrder, not the ActivityType label for the same
                // code.
                var list = new[]
                {
                    new StringEntry(){ Value = "BACK", Name = Language.Get("Lang.Enum.OperationType.return") },
                    new StringEntry(){ Value = "REORDER", Name = Language.Get("Lang.Enum.OperationType.ChangeOrder") },
                    new StringEntry(){ Value = "DISTORY", Name = Language.Get("Lang.Enum.OperationType.Destruction") },
                    new StringEntry(){ Value = "TEMPORARY", Name = Language.Get("Lang.Enum.OperationType.TemporaryStorage") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 分摊类型
        /// </summary>
        public List<StringEntry> ApportionType
        {
            // The four codes are lowercase words, and each key ends in its Value, such as "weight"
            // paired with Lang.Enum.ApportionType.weight.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "order", Name = Language.Get("Lang.Enum.ApportionType.order") },
                    new StringEntry(){ Value = "pieces", Name = Language.Get("Lang.Enum.ApportionType.pieces") },
                    new StringEntry(){ Value = "weight", Name = Language.Get("Lang.Enum.ApportionType.weight") },
                    new StringEntry(){ Value = "amount", Name = Language.Get("Lang.Enum.ApportionType.amount") },
                }.ToList();
                // With Optional set this gives five entries, and "order" moves to index 1.
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 赔款项
        /// </summary>
        public List<StringEntry> CompesationType
        {
            // The Values here are literal text rather than short codes. The stored value is that
            // literal, and only Name goes through Language.Get.
            get
            {
                // Holds ten entries: the first three use Compesation keys and the other seven use
                // Indemnity keys. Editing a Value changes what gets stored; editing a key changes
                // only the label lookup.
                var list = new[]
                {
                    new StringEntry(){ Value = "退款-其他", Name = Language.Get("Lang.Enum.Compesation.Other") },
                    new StringEntry(){ Value = "退款-主营", Name = Language.Get("Lang.Enum.Compesation.Main") },
                    new StringEntry(){ Value = "退款-非主营", Name = Language.Get("Lang.Enum.Compesation.NonMain") },
                    new StringEntry(){ Value = "赔款-丢件", Name = Language.Get("Lang.Enum.Indemnity.Lost") },
                    new StringEntry(){ Value = "赔款-破损", Name = Language.Get("Lang.Enum.Indemnity.Damaged") },
                    new StringEntry(){ Value = "赔款-延误", Name = Language.Get("Lang.Enum.Indemnity.Delay") },
                    new StringEntry(){ Value = "赔款-退运", Name = Language.Get("Lang.Enum.Indemnity.ReturnShipping") },
                    new StringEntry(){ Value = "赔款-其他", Name = Language.Get("Lang.Enum.Indemnity.Other") },
                    new StringEntry(){ Value = "赔款-仓库操作失误", Name = Language.Get("Lang.Enum.Indemnity.WarehouseOperationError") },
                    new StringEntry(){ Value = "赔款-1103", Name = Language.Get("Lang.Enum.Indemnity.1103") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 组织结构类型
        /// </summary>
        public List<IntEntry> OrganizationType
        {
            // Codes 1 to 3, each key ending in its number. With Optional the list grows to four
            // entries with the placeholder first.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.OrganizationType.1") },
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Enum.OrganizationType.2") },
                    new IntEntry(){ Value = 3, Name = Language.Get("Lang.Enum.OrganizationType.3") },
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 默认状态（0/1）
        /// </summary>
        public List<IntEntry> Status
        {
            // Has the same codes 0 and 1 and the same Lang.Status.Default keys as PayStatus. The
            // content is equal, but each property builds its own list on every read.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Status.Default.0") },
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Status.Default.1") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 业务记录
        /// </summary>
        public List<StringEntry> BusinessRecord
        {
            // Two string codes whose key suffixes match the Values exactly.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "Record", Name = Language.Get("Lang.Enum.BusinessRecord.Record") },
                    new StringEntry(){ Value = "NoRecord", Name = Language.Get("Lang.Enum.BusinessRecord.NoRecord") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 支付状态（0/1）
        /// </summary>
        public List<IntEntry> PayStatus
        {
            // Produces the same pairs as Status, built separately, so changing one property's
            // entries does not change the other.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Status.Default.0") },
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Status.Default.1") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 问题件类型
        /// </summary>
        public List<IntEntry> QuestionType
        {
            // Reads from the database on every access instead of a fixed array. The list follows
            // the contents of t_order_check, and an empty table gives an empty list, or only the
            // placeholder when Optional is set.
            get
            {
                // The SQL takes no parameters. It aliases the type column to Name so it maps onto
                // IntEntry.Name. The second column is a constant, so entries differ only by Name,
                // and the label is the raw stored type rather than a Language lookup.
                string sql = $@"select distinct(o.type) Name,'' value from t_order_check o";
                // Null is passed as the parameter set. ToList materializes the rows so that Insert
                // below can add the placeholder. The query has no ORDER BY, so the database
                // chooses the row order, and it may differ between reads.
                var list = DataRequest.QueryList<IntEntry>(sql, null).ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 问题件处理状态（0/1）
        /// </summary>
        public List<IntEntry> OrderCheckStatus
        {
            // Codes 0 and 1, labelled from the OrderCheck status key group.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Status.OrderCheck.0") },
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Status.OrderCheck.1") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 是否需要处理（0/1）
        /// </summary>
        public List<IntEntry> IsQuestion
        {
            // Codes 0 and 1, labelled from the IsQuestion status key group, each key ending in its
            // number.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Status.IsQuestion.0") },
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Status.IsQuestion.1") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 退件处理状态（0/1/2/3）
        /// </summary>
        public List<IntEntry> OrderReturnStatus
        {
            // Four consecutive codes from 0 to 3. With Optional the placeholder makes five
            // entries, and code 0 moves to index 1.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Status.OrderReturn.0") },
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Status.OrderReturn.1") },
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Status.OrderReturn.2") },
                    new IntEntry(){ Value = 3, Name = Language.Get("Lang.Status.OrderReturn.3") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public List<IntEntry> Gender
        {
            // Codes 0 and 1 with keys under Lang.Enum.Gender.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Enum.Gender.0") },
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.Gender.1") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 发票类型（1/2/3）
        /// </summary>
        public List<IntEntry> InvoiceType
        {
            // Codes 1 to 3 in ascending order, each key ending in its number.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.InvoiceType.1") },
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Enum.InvoiceType.2") },
                    new IntEntry(){ Value = 3, Name = Language.Get("Lang.Enum.InvoiceType.3") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 客户状态（0/2）
        /// </summary>
        public List<IntEntry> ClientStatus
        {
            // Only codes 0 and 2 are offered. A stored value of 1 finds no entry when looked up by
            // Value.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Status.Client.0") },
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Status.Client.2") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 客户来源
        /// </summary>
        public List<IntEntry> ClientSource
        {
            // Codes 1 to 3 under the ClientSource key group. With Optional the placeholder comes
            // first.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.ClientSource.1") },
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Enum.ClientSource.2") },
                    new IntEntry(){ Value = 3, Name = Language.Get("Lang.Enum.ClientSource.3") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 客户类型
        /// </summary>
        public List<StringEntry> ClientType
        {
            // Two uppercase string codes whose keys end in the same text as their Values.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "INDIVIDUAL", Name = Language.Get("Lang.Enum.ClientType.INDIVIDUAL") },
                    new StringEntry(){ Value = "COMPANY", Name = Language.Get("Lang.Enum.ClientType.COMPANY") },
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 账单方式
        /// </summary>
        public List<StringEntry> BillingMode
        {
            // Five string codes. "HALF-MONTH" has a hyphen in both its Value and its key, so the
            // resource key must contain that hyphen too.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "CASH", Name = Language.Get("Lang.Enum.BillingMode.CASH")},
                    new StringEntry(){ Value = "DAY", Name = Language.Get("Lang.Enum.BillingMode.DAY") },
                    new StringEntry(){ Value = "WEEKLY", Name = Language.Get("Lang.Enum.BillingMode.WEEKLY") },
                    new StringEntry(){ Value = "HALF-MONTH", Name = Language.Get("Lang.Enum.BillingMode.HALF-MONTH") },
                    new StringEntry(){ Value = "MONTHLY", Name = Language.Get("Lang.Enum.BillingMode.MONTHLY") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 体积重类型
        /// </summary>
        public List<IntEntry> VolumetricType
        {
            // Codes 0 and 1 under the VolumetricType key group.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Enum.VolumetricType.0") },
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.VolumetricType.1") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 体积重方式
        /// </summary>
        public List<IntEntry> VolumetricMethod
        {
            // Each Value is the divisor named in its key; for example, Value 5000 pairs with key
            // Lang.Enum.VolumetricMethod.÷5000. The values step by 1000 from 3000 to 12000, ten
            // entries in all.
            get
            {
                // The keys contain the ÷ character, so the resource lookup must find keys with
                // that exact character for the labels to resolve.
                var list = new[]
                {
                    new IntEntry(){ Value = 3000, Name = Language.Get("Lang.Enum.VolumetricMethod.÷3000")},
                    new IntEntry(){ Value = 4000, Name = Language.Get("Lang.Enum.VolumetricMethod.÷4000") },
                    new IntEntry(){ Value = 5000, Name = Language.Get("Lang.Enum.VolumetricMethod.÷5000") },
                    new IntEntry(){ Value = 6000, Name = Language.Get("Lang.Enum.VolumetricMethod.÷6000") },
                    new IntEntry(){ Value = 7000, Name = Language.Get("Lang.Enum.VolumetricMethod.÷7000") },
                    new IntEntry(){ Value = 8000, Name = Language.Get("Lang.Enum.VolumetricMethod.÷8000") },
                    new IntEntry(){ Value = 9000, Name = Language.Get("Lang.Enum.VolumetricMethod.÷9000") },
                    new IntEntry(){ Value = 10000, Name = Language.Get("Lang.Enum.VolumetricMethod.÷10000") },
                    new IntEntry(){ Value = 11000, Name = Language.Get("Lang.Enum.VolumetricMethod.÷11000") },
                    new IntEntry(){ Value = 12000, Name = Language.Get("Lang.Enum.VolumetricMethod.÷12000") },
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 用户状态
        /// </summary>
        public List<IntEntry> UserStatus
        {
            // Offers codes 1 and 2 only; there is no 0 entry.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Status.User.1") },
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Status.User.2") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 价格类型
        /// </summary>
        public List<IntEntry> PriceType
        {
            // The array puts 3 before 2, so the display order is 0, 1, 3, 2 rather than numeric
            // order. Sorting the list would change what users see.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Enum.PriceType.0") },
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.PriceType.1") },
                    new IntEntry(){ Value = 3, Name = Language.Get("Lang.Enum.PriceType.3") },
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Enum.PriceType.2") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 日期类型
        /// </summary>
        public List<StringEntry> DateType
        {
            // The Values are literal text, while the labels come from general keys (BusinessDate,
            // EntryAndExitDate, SignDate) rather than an Enum group, so the stored value does not
            // follow the key name.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "业务日期", Name =Language.Get("Lang.BusinessDate") },
                    new StringEntry(){ Value = "出库日期", Name = Language.Get("Lang.EntryAndExitDate")},
                    new StringEntry(){ Value = "签收日期",Name= Language.Get("Lang.SignDate")},
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 订单状态
        /// </summary>
        public List<IntEntry> OrderStatus
        {
            // Fifteen codes in groups by tens: 10–12, 20–22, 30, 41–45, 50, 60 and 70. Numbers in
            // the gaps, such as 13 or 40, have no entry.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 10, Name = Language.Get("Lang.Status.Order.10")},
                    new IntEntry(){ Value = 11, Name = Language.Get("Lang.Status.Order.11") },
                    new IntEntry(){ Value = 12, Name =Language.Get("Lang.Status.Order.12")  },
                    new IntEntry(){ Value = 20, Name =Language.Get("Lang.Status.Order.20") },
                    new IntEntry(){ Value = 21, Name =Language.Get("Lang.Status.Order.21")},
                    new IntEntry(){ Value = 22, Name = Language.Get("Lang.Status.Order.22") },
                    new IntEntry(){ Value = 30, Name =Language.Get("Lang.Status.Order.30") },
                    new IntEntry(){ Value = 41, Name = Language.Get("Lang.Status.Order.41")},
                    new IntEntry(){ Value = 42, Name =Language.Get("Lang.Status.Order.42")  },
                    new IntEntry(){ Value = 43, Name =Language.Get("Lang.Status.Order.43") },
                    new IntEntry(){ Value = 44, Name =Language.Get("Lang.Status.Order.44")},
                    new IntEntry(){ Value = 45, Name = Language.Get("Lang.Status.Order.45") },
                    new IntEntry(){ Value = 50, Name =Language.Get("Lang.Status.Order.50")  },
                    new IntEntry(){ Value = 60, Name =Language.Get("Lang.Status.Order.60") },
                    new IntEntry(){ Value = 70, Name =Language.Get("Lang.Status.Order.70")},
                }.ToList();
                // With Optional set the list holds sixteen entries, and code 10 moves to index 1.
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 收件状态（1/2）
        /// </summary>
        public List<IntEntry> OrderCollectionStatus
        {
            // Codes 1 and 2 under the OrderCollection status key group.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Status.OrderCollection.1") },
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Status.OrderCollection.2") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public List<IntEntry> PaymentMethod
        {
            // Unlike most getters, this one never checks Optional. It returns exactly two entries
            // even when Optional is true, so a form that expects a leading blank entry will not
            // get one here.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Enum.PaymentMethod.0") },
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.PaymentMethod.1")}
                }.ToList();
                return list;
            }
        }
        /// <summary>
        /// 订单类型
        /// </summary>
        public List<IntEntry> InputType
        {
            // Codes 1, 2, 3, 5, 6 and 7, with 4 absent. The keys sit under Lang.Type instead of
            // the Lang.Enum or Lang.Status groups.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Type.InputType.1") },
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Type.InputType.2") },
                    new IntEntry(){ Value = 3, Name = Language.Get("Lang.Type.InputType.3")},
                    new IntEntry(){ Value = 5, Name = Language.Get("Lang.Type.InputType.5") },
                    new IntEntry(){ Value = 6, Name = Language.Get("Lang.Type.InputType.6") },
                    new IntEntry(){ Value = 7, Name = Language.Get("Lang.Type.InputType.7") },
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 物流节点类型
        /// </summary>
        public List<IntEntry> TrackStatus
        {
            // Twenty-nine codes in ascending order from 21 to 99, each key ending in its number.
            // The values are not consecutive; for example, 24 to 28 and 33 to 38 are absent.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 21, Name = Language.Get("Lang.Status.Track.21") },
                    new IntEntry(){ Value = 22, Name = Language.Get("Lang.Status.Track.22") },
                    new IntEntry(){ Value = 23, Name = Language.Get("Lang.Status.Track.23")},
                    new IntEntry(){ Value = 29, Name = Language.Get("Lang.Status.Track.29") },
                    new IntEntry(){ Value = 30, Name = Language.Get("Lang.Status.Track.30") },
                    new IntEntry(){ Value = 31, Name = Language.Get("Lang.Status.Track.31") },
                    new IntEntry(){ Value = 32, Name = Language.Get("Lang.Status.Track.32") },
                    new IntEntry(){ Value = 39, Name = Language.Get("Lang.Status.Track.39")},
                    new IntEntry(){ Value = 40, Name = Language.Get("Lang.Status.Track.40") },
                    new IntEntry(){ Value = 41, Name =Language.Get("Lang.Status.Track.41") },
                    new IntEntry(){ Value = 42, Name =Language.Get("Lang.Status.Track.42")},
                    new IntEntry(){ Value = 43, Name = Language.Get("Lang.Status.Track.43") },
                    new IntEntry(){ Value = 44, Name =Language.Get("Lang.Status.Track.44")  },
                    new IntEntry(){ Value = 49, Name =Language.Get("Lang.Status.Track.49") },
                    new IntEntry(){ Value = 60, Name =Language.Get("Lang.Status.Track.60")},
                    new IntEntry(){ Value = 61, Name = Language.Get("Lang.Status.Track.61") },
                    new IntEntry(){ Value = 62, Name =Language.Get("Lang.Status.Track.62") },
                    new IntEntry(){ Value = 63, Name =Language.Get("Lang.Status.Track.63")  },
                    new IntEntry(){ Value = 69, Name = Language.Get("Lang.Status.Track.69") },
                    new IntEntry(){ Value = 71, Name =Language.Get("Lang.Status.Track.71") },
                    new IntEntry(){ Value = 72, Name =Language.Get("Lang.Status.Track.72")  },
                    new IntEntry(){ Value = 73, Name =Language.Get("Lang.Status.Track.73") },
                    new IntEntry(){ Value = 74, Name =Language.Get("Lang.Status.Track.74")  },
                    new IntEntry(){ Value = 79, Name = Language.Get("Lang.Status.Track.79") },
                    new IntEntry(){ Value = 91, Name =Language.Get("Lang.Status.Track.91") },
                    new IntEntry(){ Value = 92, Name =Language.Get("Lang.Status.Track.92") },
                    new IntEntry(){ Value = 93, Name = Language.Get("Lang.Status.Track.93")},
                    new IntEntry(){ Value = 98, Name =Language.Get("Lang.Status.Track.98") },
                    new IntEntry(){ Value = 99, Name =Language.Get("Lang.Status.Track.99") },
                }.ToList();
                // With Optional set the list holds 30 entries, and code 21 moves to index 1.
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 标签类型
        /// </summary>
        public List<StringEntry> LabelType
        {
            // Four uppercase string codes. "MAIN_ORDER" keeps its underscore in both the Value and
            // the key.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "ORDER", Name = Language.Get("Lang.Enum.Label.ORDER") },
                    new StringEntry(){ Value = "PICKING", Name = Language.Get("Lang.Enum.Label.PICKING") },
                    new StringEntry(){ Value = "INVOICE", Name = Language.Get("Lang.Enum.Label.INVOICE") },
                    new StringEntry(){ Value = "MAIN_ORDER", Name = Language.Get("Lang.Enum.Label.MAIN_ORDER") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 物品类型
        /// </summary>
        public List<IntEntry> GoodsType
        {
            // Values 0 to 2, with labels from general keys File, Package and Backpack rather than
            // a GoodsType group.
            get
            {
                var list = new[]
                {
                     new IntEntry(){ Value = 0, Name = Language.Get("Lang.File")},
                     new IntEntry(){ Value = 1, Name = Language.Get("Lang.Package") },
                     new IntEntry(){ Value = 2, Name = Language.Get("Lang.Backpack")   }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 发送状态
        /// </summary>
        public List<IntEntry> SendStatus
        {
            // Codes 1 and 2 under the SiteForwarding SendStatus keys. ReceiveStatus and
            // ReceiveResult below have the same shape but their own key groups.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Status.SiteForwarding.SendStatus.1")},
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Status.SiteForwarding.SendStatus.2") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 接收状态
        /// </summary>
        public List<IntEntry> ReceiveStatus
        {
            // Codes 1 and 2, labelled from the SiteForwarding ReceiveStatus keys.
            get
            {
                var list = new[]
                {
                     new IntEntry(){ Value = 1, Name = Language.Get("Lang.Status.SiteForwarding.ReceiveStatus.1")},
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Status.SiteForwarding.ReceiveStatus.2") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 接收结果
        /// </summary>
        public List<IntEntry> ReceiveResult
        {
            // Codes 1 and 2, labelled from the SiteForwarding ReceiveResult keys.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Status.SiteForwarding.ReceiveResult.1")},
                    new IntEntry(){ Value = 2, Name = Language.Get("Lang.Status.SiteForwarding.ReceiveResult.2") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 输入量
        /// </summary>
        public List<StringEntry> InputDataType
        {
            // Six string codes in alphabetical order. The keys use the Lang.Enum.InputType group,
            // while the InputType property above uses Lang.Type.InputType, so the two key groups
            // are separate.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "Date", Name = Language.Get("Lang.Enum.InputType.Date")},
                    new StringEntry(){ Value = "Dictionary", Name = Language.Get("Lang.Enum.InputType.Dictionary") },
                    new StringEntry(){ Value = "Enum", Name = Language.Get("Lang.Enum.InputType.Enum")   },
                    new StringEntry(){ Value = "In", Name = Language.Get("Lang.Enum.InputType.In")},
                    new StringEntry(){ Value = "Number", Name = Language.Get("Lang.Enum.InputType.Number") },
                    new StringEntry(){ Value = "Text", Name = Language.Get("Lang.Enum.InputType.Text")   }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 账单支付方式
        /// </summary>
        public List<StringEntry> PaymentType
        {
            // The codes are the digit strings "0" to "4", so code that compares them with numbers
            // must convert first. The labels come from keys named by word, not by digit.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "0", Name = Language.Get("Lang.Enum.PaymentType.Cash")},
                    new StringEntry(){ Value = "1", Name = Language.Get("Lang.Enum.PaymentType.Transfer") },
                    new StringEntry(){ Value = "2", Name = Language.Get("Lang.Enum.PaymentType.Network")   },
                    new StringEntry(){ Value = "3", Name = Language.Get("Lang.Enum.PaymentType.WriteOff")},
                    new StringEntry(){ Value = "4", Name = Language.Get("Lang.Enum.PaymentType.Other") },
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 付款状态
        /// </summary>
        public List<StringEntry> PaymentStatus
        {
            // String codes "0" and "1" under the PaymentStatus status keys.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "0", Name = Language.Get("Lang.Status.PaymentStatus.0")},
                    new StringEntry(){ Value = "1", Name = Language.Get("Lang.Status.PaymentStatus.1") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 账单状态
        /// </summary>
        public List<StringEntry> BillStatus
        {
            // String codes "0", "100", "1" and "2" in that display order, so "100" sits second,
            // not last.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "0", Name = Language.Get("Lang.Status.BillStatus.0")},
                    new StringEntry(){ Value = "100", Name =Language.Get("Lang.Status.BillStatus.100") },
                    new StringEntry(){ Value = "1", Name = Language.Get("Lang.Status.BillStatus.1")  },
                    new StringEntry(){ Value = "2", Name =Language.Get("Lang.Status.BillStatus.2")}
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// Offers two of BillStatus's codes, "1" and "2". The label for "1" uses the same key as in
        /// BillStatus, but "2" takes its label from the SBillStatus key group, so the two lists can
        /// caption code "2" differently.
        /// </summary>
        public List<StringEntry> TostBillStatus
        {
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "1", Name = Language.Get("Lang.Status.BillStatus.1")  },
                    new StringEntry(){ Value = "2", Name =Language.Get("Lang.Status.SBillStatus.2")}
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 对账匹配方式
        /// </summary>
        public List<StringEntry> MatchingMethod
        {
            // Digit-string codes "0" to "2", with labels from general keys WaybillNumber,
            // TransportNumber and ReferenceNo.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "0", Name = Language.Get("Lang.WaybillNumber")},
                    new StringEntry(){ Value = "1", Name = Language.Get("Lang.TransportNumber") },
                    new StringEntry(){ Value = "2", Name =Language.Get("Lang.ReferenceNo") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 账单类型
        /// </summary>
        public List<StringEntry> BillType
        {
            // Codes "1" and "2", with labels from general keys rather than a BillType group.
            get
            {
                var list = new[]
               {
                    new StringEntry(){ Value = "1", Name = Language.Get("Lang.MonthlyAndWeeklyBill")},
                    new StringEntry(){ Value = "2", Name =Language.Get("Lang.ExCreditsBill") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 成本类型
        /// </summary>
        public List<StringEntry> CostCategory
        {
            // Each Value holds the full resource key rather than a short code, so the stored value
            // is the key itself and can be passed back to Language.Get for display. Optional is
            // never checked here.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "Lang.Enum.CostCategory.0", Name = Language.Get("Lang.Enum.CostCategory.0")},
                    new StringEntry(){ Value = "Lang.Enum.CostCategory.1", Name =Language.Get("Lang.Enum.CostCategory.1") }
                }.ToList();
                return list;
            }
        }
        /// <summary>
        /// 成本标记类型
        /// </summary>
        public List<StringEntry> CostLableType
        {
            // Always returns exactly one entry, code "1", because Optional is not checked.
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "1", Name = Language.Get("Lang.Enum.CostLableType.1")}
                }.ToList();
                return list;
            }
        }
        /// <summary>
        /// 物流来源
        /// </summary>
        public List<StringEntry> TrackingSource
        {
            // "PROVIDER" is uppercase while "System" is mixed case. The Values are passed on as
            // written, so comparisons must match that casing.
            get
            {
                var list = new[]
               {
                    new StringEntry(){ Value = "PROVIDER", Name = Language.Get("Lang.Status.TrackingItem.PROVIDER")},
                    new StringEntry(){ Value = "System", Name =Language.Get("Lang.Status.TrackingItem.System") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 来源
        /// </summary>
        public List<StringEntry> Source
        {
            // "System" appears with the same casing as in TrackingSource, paired here with
            // "CLIENT".
            get
            {
                var list = new[]
                {
                    new StringEntry(){ Value = "System", Name = Language.Get("Lang.Enum.Source.System")},
                    new StringEntry(){ Value = "CLIENT", Name =Language.Get("Lang.Enum.Source.CLIENT") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 取消订单处理状态（1/2）
        /// </summary>
        public List<IntEntry> OrderCancelStatus
        {
            // Codes 1 and 2 under the OrderCancelStatus key group. With Optional the placeholder
            // comes first.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.OrderCancelStatus.1")},
                    new IntEntry(){ Value = 2, Name =Language.Get("Lang.Enum.OrderCancelStatus.2") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 揽件处理状态 0/1/2
        /// </summary>
        public List<IntEntry> PickUpStatus
        {
            // Three consecutive codes from 0 to 2 under the Pickup status keys. With Optional set
            // there are four entries.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 0, Name = Language.Get("Lang.Status.Pickup.0")},
                    new IntEntry(){ Value = 1, Name =Language.Get("Lang.Status.Pickup.1") },
                    new IntEntry(){ Value = 2, Name =Language.Get("Lang.Status.Pickup.2") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 订单修改内容
        /// </summary>
        public List<IntEntry> OrderEditField
        {
            // Codes 1 to 4, each key ending in its number.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.OrderEditField.1")},
                    new IntEntry(){ Value = 2, Name =Language.Get("Lang.Enum.OrderEditField.2") },
                    new IntEntry(){ Value = 3, Name =Language.Get("Lang.Enum.OrderEditField.3") },
                    new IntEntry(){ Value = 4, Name =Language.Get("Lang.Enum.OrderEditField.4") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 订单查询内容
        /// </summary>
        public List<IntEntry> OrderQueryField
        {
            // Nine consecutive codes from 1 to 9. With Optional set the list has ten entries, and
            // code 1 moves to index 1.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.OrderQueryField.1")},
                    new IntEntry(){ Value = 2, Name =Language.Get("Lang.Enum.OrderQueryField.2") },
                    new IntEntry(){ Value = 3, Name =Language.Get("Lang.Enum.OrderQueryField.3") },
                    new IntEntry(){ Value = 4, Name =Language.Get("Lang.Enum.OrderQueryField.4") },
                    new IntEntry(){ Value = 5, Name =Language.Get("Lang.Enum.OrderQueryField.5") },
                    new IntEntry(){ Value = 6, Name =Language.Get("Lang.Enum.OrderQueryField.6") },
                    new IntEntry(){ Value = 7, Name =Language.Get("Lang.Enum.OrderQueryField.7") },
                    new IntEntry(){ Value = 8, Name =Language.Get("Lang.Enum.OrderQueryField.8") },
                    new IntEntry(){ Value = 9, Name =Language.Get("Lang.Enum.OrderQueryField.9") },
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        public List<IntEntry> PayMethod
        {
            // Codes 1, 2, 3, 8 and 9; 4 to 7 have no entry, so a stored value in that range finds
            // no label.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.PayMethod.1")},
                    new IntEntry(){ Value = 2, Name =Language.Get("Lang.Enum.PayMethod.2") },
                    new IntEntry(){ Value = 3, Name =Language.Get("Lang.Enum.PayMethod.3") },
                    new IntEntry(){ Value = 8, Name =Language.Get("Lang.Enum.PayMethod.8") },
                    new IntEntry(){ Value = 9, Name =Language.Get("Lang.Enum.PayMethod.9") },
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }
        /// <summary>
        /// 退款状态
        /// </summary>
        public List<IntEntry> RefundState
        {
            // Codes 1 and 2 under the RefundState key group. The placeholder is added when
            // Optional is true.
            get
            {
                var list = new[]
                {
                    new IntEntry(){ Value = 1, Name = Language.Get("Lang.Enum.RefundState.1")},
                    new IntEntry(){ Value = 2, Name =Language.Get("Lang.Enum.RefundState.2") }
                }.ToList();
                if (Optional)
                    list.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
                return list;
            }
        }

    }
}
