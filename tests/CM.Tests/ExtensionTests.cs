/*
 * Database-backed checks that the markup extensions turn table rows or fixed values into typed
 * lists. Each test seeds its own table first, and a parameterless extension is expected to yield
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using CM.Data;
using CM.Models;
using Core.Proxy;
using Xunit;

namespace CM.Tests
{
    /// <summary>
    /// Tests in the "Database" collection run one at a time, so these seeded rows are not disturbed
    /// by other database tests.
    /// </summary>
    [Collection("Database")]
    public class ExtensionTests
    {
        [Fact]
        public void DynamicDataExtension_ProvidesListOfNamedType()
        {
            Db.Execute("delete from t_service_provider", "insert into t_service_provider (name, status) values ('承运商', 1)");

            var list = (List<ServiceProvider>)new DynamicDataExtension(DynamicDataExtension.TypeEnum.ServiceProvider) { Optional = true }.ProvideValue(null);

            // With Optional set, a "Lang.None" entry comes before the provider rows.
            Assert.Equal(new[] { Language.Get("Lang.None"), "承运商" }, list.Select(p => p.Name));
            Assert.Null(new DynamicDataExtension().ProvideValue(null));
        }

        [Fact]
        public void EnumExtension_ProvidesListOfNamedType()
        {
            Db.Execute("delete from t_order_check", "insert into t_order_check (type) values ('破损'), ('破损'), ('丢件')");

            var list = (List<IntEntry>)new EnumExtension(EnumExtension.TypeEnum.QuestionType).ProvideValue(null);

            // The duplicate 破损 rows collapse into one entry, and sorting makes the check
            // independent of query order.
            Assert.Equal(new[] { "丢件", "破损" }, list.Select(e => e.Name).OrderBy(n => n));
            Assert.All(list, e => Assert.Null(e.Value));
            // ClientType comes from fixed values, in the order INDIVIDUAL then COMPANY.
            Assert.Equal(new[] { "INDIVIDUAL", "COMPANY" }, ((List<StringEntry>)new EnumExtension(EnumExtension.TypeEnum.ClientType).ProvideValue(null)).Select(e => e.Value));
            Assert.Null(new EnumExtension().ProvideValue(null));
        }
    }
}
