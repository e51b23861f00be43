// 替代厂商 Core.Proxy 客户端库的登录信息 Environmental（当前用户名）与 UserPermition（权限）：不重建登录，取自程序设置（App.config 的 UserName、Permissions）。
using System.Configuration;
using System.Linq;

namespace Core.Proxy
{
    public static class Environmental
    {
        public static string Name
        {
            get { return ConfigurationManager.AppSettings["UserName"]; }
        }
    }

    public static class UserPermition
    {
        public static bool HasPermition(string code)
        {
            return (ConfigurationManager.AppSettings["Permissions"] ?? "").Split(',').Select(p => p.Trim()).Contains(code);
        }
    }
}
