// 替代厂商 Core.Proxy 客户端库的 Result<T>：后台服务器的应答（Status 为 "success" 表示成功）。
namespace Core.Proxy
{
    public class Result<T>
    {
        public string Status { get; set; }

        public string Message { get; set; }

        public T Data { get; set; }
    }
}
