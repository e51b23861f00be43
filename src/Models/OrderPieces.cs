using System;

namespace CM.Models
{
    /// <summary>
    /// id, orderId and status are plain ints, so an unset piece has id 0, orderId 0 and status 0,
    /// which its status comment reads as normal.
    /// </summary>
    public class OrderPieces
    {
        // 主键
        public int id;
        // 运单主键
        public int orderId;
        // 长
        public decimal? length;
        // 宽
        public decimal? width;
        // 高
        public decimal? height;
        // 重量
        public decimal? weight;
        // 秤重重量
        public decimal? scaleWeight;
        // 体积重量
        public decimal? volumetricWeight;
        // 体积重量计算方式说明
        public string volumetricWeightDescription; 
        // 创建人员
        public string createUser;
        // 创建日期
        public DateTime? createDate;
        // 修改人员
        public string modifyUser;
        // 修改日期
        public DateTime? modifyDate;
        // 状态（0正常，-1删除，3锁定）
        public int status;
        // 备注
        public string memo;
    }
}
