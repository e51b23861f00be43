// 替代厂商的后台服务器：DataRequest.Post 所调用接口的工作，直接在 MariaDB 上完成，应答为服务器会发送的 JSON。
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Core.Proxy
{
    internal static class Server
    {
        internal static string Handle(string url, string json)
        {
            try
            {
                switch (url)
                {
                    case "/client/update": return UpdateClient(JObject.Parse(json));
                    case "/client/delete": return Delete("t_client", JArray.Parse(json).Select(i => i["id"]));
                    case "/client/discount": return SaveDiscount(JObject.Parse(json));
                    case "/client/discount/delete": return Delete("t_client_discount", JObject.Parse(json)["Ids"]);
                    case "/fm/findPayAccount": return FindPayAccount(JObject.Parse(json));
                    case "/data/config/privder/api": return ConnectedServiceProvider();
                    case "/data/config/tracking/network": return ConnectedTrackingNetwork();
                    default: return Failed("未知接口：" + url);
                }
            }
            catch (Exception ex)
            {
                return Failed(ex.Message);
            }
        }

        private static string Success(object data)
        {
            return JsonConvert.SerializeObject(new { Status = "success", Data = data });
        }

        private static string Failed(string message)
        {
            return JsonConvert.SerializeObject(new { Status = "failed", Message = message });
        }

        //JSON 值；空字符串如 Oracle 一样存为 NULL
        private static object Value(JToken token)
        {
            var value = (token as JValue)?.Value;
            return value as string == "" ? null : value;
        }

        private static int Execute(string sql, params object[] parameters)
        {
            using (var connection = DataRequest.Open())
            using (var command = DataRequest.Command(connection, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        //按 id 修改客户：报文中的字段（驼峰名对应下划线列名）；type 为保存方式，2 为保存并审核（须有名称、手机、邮箱，状态改为 2）
        private static string UpdateClient(JObject body)
        {
            var sets = new List<string>();
            var values = new List<object>();
            foreach (var p in body.Properties().Where(p => p.Name != "id" && p.Name != "type"))
            {
                sets.Add(Regex.Replace(p.Name, "([A-Z])", "_$1").ToLowerInvariant() + " = ?");
                values.Add(Value(p.Value));
            }
            if ((int?)body["type"] == 2)
            {
                foreach (var field in new[] { "name", "mobilePhone", "email" })
                {
                    if (Value(body[field]) == null)
                    {
                        return Failed(field + " 不能为空");
                    }
                }
                sets.Add("status = 2");
            }
            values.Add(Value(body["id"]));
            var count = Execute("update t_client set " + string.Join(", ", sets) + " where id = ?", values.ToArray());
            return count == 0 ? Failed("客户不存在：" + body["id"]) : Success(count);
        }

        private static string Delete(string table, IEnumerable<JToken> ids)
        {
            return Success(ids.Sum(id => Execute("delete from " + table + " where id = ?", Value(id))));
        }

        //以报文中的折扣替换该客户的全部折扣
        private static string SaveDiscount(JObject body)
        {
            var clientId = Value(body["ClientId"]);
            Execute("delete from t_client_discount where client_id = ?", clientId);
            foreach (var d in body["Discounts"])
            {
                Execute("insert into t_client_discount (client_id, express_model_id, discount0, discount1, discount2, special_discount, create_user, create_date) values (?, ?, ?, ?, ?, ?, ?, sysdate)",
                    clientId, Value(d["ExpressModelId"]), Value(d["Discount0"]), Value(d["Discount1"]), Value(d["Discount2"]), Value(d["SpecialDiscount"]), Environmental.Name);
            }
            return Success(body["Discounts"].Count());
        }

        //付款账户的余额（t_cache_amount.amount）
        private static string FindPayAccount(JObject body)
        {
            var table = DataRequest.Query("select nvl(sum(amount), 0) from t_cache_amount where pay_account = ?", new[] { Value(body["payAccount"]) }, null, false);
            return Success(Converter.Convert<string>(table.Rows[0][0]));
        }

        //已对接 API 的服务商：[{Name, Code, Type, Properties: {参数名: 说明}}]
        private static string ConnectedServiceProvider()
        {
            var table = DataRequest.Query("select name, code, type, properties from t_config_provider_api order by code");
            return Success(table.Rows.Cast<System.Data.DataRow>().Select(r => new
            {
                Name = r["NAME"],
                Code = r["CODE"],
                Type = r["TYPE"],
                Properties = JObject.Parse(Converter.Convert<string>(r["PROPERTIES"]))
            }));
        }

        //已对接的物流轨迹网络：{名称: 网址}
        private static string ConnectedTrackingNetwork()
        {
            var table = DataRequest.Query("select name, website from t_config_tracking_network order by name");
            return Success(table.Rows.Cast<System.Data.DataRow>().ToDictionary(r => (string)r["NAME"], r => r["WEBSITE"]));
        }
    }
}
