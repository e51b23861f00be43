/*
 * Plain field record comparing sent and received piece counts per bag and waybill; having no
 * properties, it raises no change notifications.
 */
namespace CM.Models
{
    public class SiteForwardingItem
    {
        public int? id;
        // 包号
        public string bagNum;
        // 快件号
        public string waybillNum;
        // 发货件数
        public int? sendPieces;
        // 接收件数
        public int? receivePieces;
        // 件数对比
        public int? match;
    }
}
