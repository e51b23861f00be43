// 替代厂商 Core.Proxy 客户端库的 DataRequest：原库把客户端的 SQL 与请求发给后台服务器，在 Oracle 上执行。
// 此替代直接在 MariaDB 上执行（App.config 连接串 "CM"，经 MySqlConnector）；每个连接设 sql_mode=ORACLE，
// 代码的 SQL 原样执行（? 位置参数、rownum、nvl、decode、||、无别名的子查询），结果列名如 Oracle 一样为大写。
// Post 的接口由 Server（后台服务器的替代）在数据库上完成，应答以 JSON 读入 Result<T>。
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;

namespace Core.Proxy
{
    public static class DataRequest
    {
        internal static MySqlConnection Open()
        {
            var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["CM"].ConnectionString);
            connection.Open();
            using (var command = new MySqlCommand("SET SESSION sql_mode='ORACLE'", connection))
            {
                command.ExecuteNonQuery();
            }
            return connection;
        }

        internal static MySqlCommand Command(MySqlConnection connection, string sql, params object[] parameters)
        {
            var command = new MySqlCommand(sql, connection);
            foreach (var p in parameters ?? new object[0])
            {
                command.Parameters.Add(new MySqlParameter { Value = p ?? DBNull.Value });
            }
            return command;
        }

        public static DataTable Query(string sql)
        {
            return Query(sql, null, null, false);
        }

        public static DataTable Query(string sql, bool b)
        {
            return Query(sql, null, null, b);
        }

        public static DataTable Query(string sql, DataColumn column)
        {
            return Query(sql, null, column, false);
        }

        //column（如 IsSelected 勾选列）加入结果，每行带其默认值
        public static DataTable Query(string sql, object[] parameters, DataColumn column, bool b)
        {
            var table = new DataTable();
            using (var connection = Open())
            using (var command = Command(connection, sql, parameters))
            {
                new MySqlDataAdapter(command).Fill(table);
            }
            foreach (DataColumn c in table.Columns)
            {
                c.ColumnName = c.ColumnName.ToUpperInvariant();
            }
            if (column != null)
            {
                table.Columns.Add(column);
            }
            return table;
        }

        //第一行，键为大写列名；没有行时为 null
        public static Dictionary<string, object> QueryDictionary(string sql, object[] parameters, bool b)
        {
            var table = Query(sql, parameters, null, b);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            return table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => table.Rows[0][c]);
        }

        //第一行第一列
        public static T QueryOne<T>(string sql)
        {
            var table = Query(sql);
            return table.Rows.Count == 0 ? default(T) : Converter.Convert<T>(table.Rows[0][0]);
        }

        //每行一个 T，列按名称（不分大小写）填入 T 的属性
        public static List<T> QueryList<T>(string sql, object[] parameters) where T : new()
        {
            var table = Query(sql, parameters, null, false);
            var list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                var item = new T();
                foreach (DataColumn c in table.Columns)
                {
                    var property = typeof(T).GetProperties().FirstOrDefault(p => string.Equals(p.Name, c.ColumnName, StringComparison.OrdinalIgnoreCase));
                    if (property != null)
                    {
                        property.SetValue(item, Converter.To(row[c], property.PropertyType));
                    }
                }
                list.Add(item);
            }
            return list;
        }

        public static Result<T> Post<T>(string url, string json)
        {
            return Post<T>(url, json, 0, false);
        }

        public static Result<T> Post<T>(string url, string json, int timeout, bool b)
        {
            return JsonConvert.DeserializeObject<Result<T>>(Server.Handle(url, json));
        }
    }
}
