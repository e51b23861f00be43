/*
 * Tests DynamicDataProvider's lists against known rows: the constructor clears and reseeds ten
 * tables before every test, as xUnit builds a new instance for each, and the tests check which
 * rows each list keeps, the leading None entry of the optional form, and Cache taking DataCache's
 * table. Runs in the Database collection, as it shares tables and DataCache with DataCacheTests.
 */
using System.Data;
using System.Linq;
using CM.Data;
using Core.Proxy;
using Xunit;

namespace CM.Tests
{
    [Collection("Database")]
    public class DynamicDataProviderTests
    {
        public DynamicDataProviderTests()
        {
            // Seeds rows that each filter should drop or keep: a status 1 client, an express model
            // with status 0, a type 1 organization beside two type 3 ones, one of them status 0,
            // an inactive destination, and a config key with no language text.
            Db.Execute("delete from t_client", "delete from t_express_model", "delete from t_organization", "delete from t_service_provider", "delete from t_des",
                "delete from t_config", "delete from t_tracking_config", "delete from t_config_tracking_network",
                "insert into t_client (name, email, status) values ('客户甲', 'a@x.com', 2), ('待审核', 'b@x.com', 1)",
                "insert into t_express_model (code, name, express_model_group, status) values ('E1', '快递一', '组乙', 1), ('E2', '快递二', '组甲', 0), ('E3', '快递三', '组甲', 1)",
                "insert into t_organization (name, type, status) values ('总部', 1, 1), ('网点', 3, 1), ('停用网点', 3, 0)",
                "insert into t_service_provider (name, status) values ('承运商', 1)",
                "insert into t_des (name, code, status) values ('美国', 'US', 1), ('停用', 'XX', 0)",
                "insert into t_config (`key`, value) values ('JOB.NoText', 'x'), ('cost.type', '运费,燃油费')",
                "insert into t_tracking_config (code, name, tracking_status) values ('DLV', '已签收', 1)",
                "insert into t_config_tracking_network (name, website) values ('UPS', 'https://www.ups.com')");
        }

        [Fact]
        public void Lists_BuiltFromTheirTables()
        {
            var provider = new DynamicDataProvider();

            // Single fails if the status 1 client is listed too.
            var client = provider.Client.Single();
            Assert.Equal("客户甲", client.Name);
            Assert.Equal("a@x.com", client.Email);
            // All three express models are listed whatever their status, and E2 keeps its status
            // of 0.
            Assert.Equal(new[] { "E1", "E2", "E3" }, provider.ExpressModel.OrderBy(m => m.Code).Select(m => m.Code));
            Assert.Equal(0, provider.ExpressModel.Single(m => m.Code == "E2").Status);
            // The status 0 organization is dropped; the status 1 ones are listed whatever their
            // type.
            Assert.Equal(new[] { "总部", "网点" }, provider.Organization.Select(o => o.Name).OrderBy(n => n));
            // Site keeps only the type 3 organization with status 1.
            Assert.Equal("网点", provider.Site.Single().Name);
            Assert.Equal((short?)1, provider.ServiceProvider.Single().Status);
            Assert.Equal("US", provider.Destination.Single().Code);
            // E2 and E3 share 组甲, which is listed once, ahead of 组乙.
            Assert.Equal(new[] { "组甲", "组乙" }, provider.ExpressModelGroup.Select(g => g.Name));
            // The cost.type value is split at the comma, keeping its order.
            Assert.Equal(new[] { "运费", "燃油费" }, provider.CostModel.Select(c => c.Name));
            //没有语言文字的计划任务被跳过
            Assert.Empty(provider.Schedule);
            // TrackingConfig starts with an entry whose Value is empty, then the seeded code.
            Assert.Equal(new[] { "", "DLV" }, provider.TrackingConfig.Select(t => t.Value));
            Assert.Equal(new object[] { Language.Get("Lang.None"), "已签收" }, provider.OrderTracks.Rows.Cast<DataRow>().Select(r => r["NAME"]));
            var networks = provider.ConnectedTrackNetwrok;
            // This table's columns are read as "Name" and "Website", while OrderTracks above uses
            // the upper-case NAME.
            Assert.Equal(new[] { Language.Get("Lang.None"), "UPS" }, networks.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
            Assert.Equal("https://www.ups.com", networks.Rows[1]["Website"]);
            //名称为文字，值为代码
            Assert.Equal(Language.Get("Lang.CheckIn"), provider.Action[0].Name);
            Assert.Equal("INBOUND", provider.Action[0].Value);
        }

        [Fact]
        public void Optional_PutsNoneFirst()
        {
            // The true argument turns on the optional form, which puts a None entry ahead of each
            // list.
            var provider = new DynamicDataProvider(true);

            Assert.Equal(new[] { Language.Get("Lang.None"), "客户甲" }, provider.Client.Select(c => c.Name));
            Assert.Equal(new[] { Language.Get("Lang.None"), "网点" }, provider.Site.Select(o => o.Name));
            // The None entry of ExpressModel has a null Id and the Lang.None text as its name.
            Assert.Null(provider.ExpressModel[0].Id);
            Assert.Equal(Language.Get("Lang.None"), provider.ExpressModel[0].Name);
        }

        [Fact]
        public void Cache_TakesDataCacheTable()
        {
            // DataCache is loaded while the table holds the three seeded models; the fourth row is
            // inserted afterwards.
            DataCache.LoadExpressModel();
            Db.Execute("insert into t_express_model (code, name, status) values ('E4', '快递四', 1)");

            // With Cache set the list comes from DataCache's table loaded before the insert, so 3;
            // without it the database is read again, so 4.
            Assert.Equal(3, new DynamicDataProvider { Cache = true }.ExpressModel.Count);
            Assert.Equal(4, new DynamicDataProvider().ExpressModel.Count);
        }
    }
}
