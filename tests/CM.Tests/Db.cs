/*
 * Shared database helpers for the tests: Execute runs raw SQL on the database named by the CM
 * connection string, and the Database collection makes the classes marked with it run one at a
 * time.
 */
using MySqlConnector;
using System.Configuration;
using Xunit;

namespace CM.Tests
{
    //测试辅助：在测试设置（App.config）所指的数据库上执行 SQL，清空表、插入测试行
    internal static class Db
    {
        /// <summary>
        /// All statements run in order on one connection, without the sql_mode that
        /// DataRequest.Open sets; a failing statement throws and the ones after it are not run.
        /// </summary>
        public static void Execute(params string[] sqls)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["CM"].ConnectionString))
            {
                connection.Open();
                foreach (var sql in sqls)
                {
                    new MySqlCommand(sql, connection).ExecuteNonQuery();
                }
            }
        }
    }

    //共用数据库（及 DataCache 静态数据）的测试依次运行
    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection
    {
    }
}
