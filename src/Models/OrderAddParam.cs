using System;
using System.Collections.Generic;

namespace CM.Models
{
    /// <summary>
    /// These are public fields with no change notification. WPF bindings resolve only properties,
    /// so controls cannot bind to these members directly.
    /// </summary>
    public class OrderAddParam
    {
        // 客户id
        public int? clientId;
        // 快件模板编号
        public string expressModelCode;
        // 货物类型
        public int? cargoType;
        // 物流商ID
        public int? serviceProviderId;
        // 重量
        public decimal? weight;
        // 秤重重量
        public decimal? scaleWeight;
        // 体积重量
        public decimal? volumetricWeight;
        // 体积重量比例
        public decimal? volumetricWeightRatio;
        // 体积重量类型
        public int? volumetricWeightType;
        // 体积重量模式
        public int? volumetricWeightMode;
        // 体积计算方式说明
        public string volumetricWeightDescription;
        // 长
        public decimal? length;
        // 宽
        public decimal? width;
        // 高
        public decimal?  height;
        // 体积(m3)
        public decimal? volume;
        // 总费
        public decimal? totalAmount;
        // 运输费
        public decimal? baseFee;
        // 燃油附加费
        public decimal? fuelFee;
        // 关税
        public decimal? customsFee;
        // 揽件费
        public decimal? pickFee;
        // 运输费
        public decimal? shipFee;
        // 包装费
        public decimal? packFee;
        // 报关费
        public decimal? checkFee;
        // 偏远费
        public decimal? remoteFee;
        // 其他费用
        public decimal? otherFee;
        // 保险费
        public decimal? insuranceFee;
        // 折扣(%)
        public decimal? discount;
        // 品名
        public string des;
        // 收件人姓名
        public string receiverName;
        // 收件人公司
        public string receiverUnit;
        // 收件人地址
        public string receiverAddr;
        // 收件城市
        public string receiverCity;
        // 收件邮编
        public string receiverPostcode;
        // 收件省州
        public string receiverProvince;
        // 收件国家
        public string receiverCountry;
        // 收件人电话
        public string receiverPhone;
        // 收件人短信电话
        public string receiverSms;
        // 收件人Email
        public string receiverEmail;
        // 收件人证件号码
        public string receiverIdNumber;
        // 收件人税号
        public string receiverTaxNumber;
        // 运单号(物流商快件号)
        public string waybillNum;
        // 客户自定义快件号(Ref No.)
        public string referNum;
        // 转单号
        public string transferNum;
        // 报关号
        public string customsNum;
        // 快件件数
        public int? pieces;
        // 快件出库时间
        public DateTime? outDate;
        // 快件签收时间
        public DateTime? signDate;
        // 快件来源
        public string source;
        // 操作备注(操作快件时使用的备注，不同于客户备注)
        public string operMemo;
        // 客户备注
        public string memo;
        // 参照客户名称
        public string managerName;
        // 追踪网址 
        public string trackingNetwork;
        // 服务类型(标准、定时达、限时达、特惠专线、专线、IOR纳入中国关税)
        public int? serviceTypeId;
        // 申报品名
        public List<Cargo> cargoList;
        // 货物分件
        public List<OrderPieces> orderPiecesList;
        // 发件人姓名
        public string senderName;
        // 发件人公司
        public string senderUnit;
        // 发件人地址
        public string senderAddr;
        // 发件人城市
        public string senderCity;
        // 发件人邮编
        public string senderPostcode;
        // 发件人省州
        public string senderProvince;
        // 发件人国家
        public string senderCountry;
        // 发件人电话
        public string senderPhone;
        // 发件人短信电话
        public string senderSms;
        // 发件人Email
        public string senderEmail; 
    }
}
