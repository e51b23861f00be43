/*
 * Tests DataCache on the database: each test seeds or alters tables through Db, runs a loader,
 * then checks the loaded data and the LoadingEvent records DataCache sends to its LogHandler. The
 * constructor points LogHandler at this instance's list, and xUnit builds a new instance for each
 * test, so every test counts only its own events. The Database collection keeps these tests from
 * running beside the other database tests, since they share tables and DataCache's static data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CM.Data;
using Core.Proxy;
using Xunit;

namespace CM.Tests
{
    [Collection("Database")]
    public class DataCacheTests
    {
        private readonly List<LoadingEvent> _events = new List<LoadingEvent>();

        public DataCacheTests()
        {
            // The lock is needed because events can arrive while the test thread counts them, as
            // the first test polls for them instead of waiting on Load.
            DataCache.LogHandler = e => { lock (_events) _events.Add(e); };
        }

        private int Count(LoadingEvent.LoadingEventType type)
        {
            lock (_events) return _events.Count(e => e.Type == type);
        }

        [Fact]
        public void Load_FillsTablesAndReportsStartSuccessFinish()
        {
            // Clears four tables and seeds two express models, two clients with status 2 and 1,
            // one provider whose properties JSON has one key, and one tracking network.
            Db.Execute("delete from t_express_model", "delete from t_client", "delete from t_config_provider_api", "delete from t_config_tracking_network",
                "insert into t_express_model (code, name, status) values ('ZS', '张三快递', 1), ('AL', '阿里快递', 1)",
                "insert into t_client (name, status) values ('已审核', 2), ('待审核', 1)",
                "insert into t_config_provider_api (code, name, type, properties) values ('DHL', 'DHL', 'EXPRESS', '{\"key\":\"密钥\"}')",
                "insert into t_config_tracking_network (name, website) values ('DHL', 'https://www.dhl.com')");

            // Load returns before its loads are done, so the assertions below first wait for all
            // Finish events.
            DataCache.Load();

            //Load 排入 15 个加载，每个以 Finish 结束
            Assert.True(SpinWait.SpinUntil(() => Count(LoadingEvent.LoadingEventType.Finish) == 15, 60000));
            Assert.Equal(15, Count(LoadingEvent.LoadingEventType.Start));
            Assert.Equal(15, Count(LoadingEvent.LoadingEventType.Success));
            Assert.Equal(0, Count(LoadingEvent.LoadingEventType.Failed));
            // Event Ids are language texts, so the express model load is found by the text of
            // Lang.ExpressModel.
            Assert.Contains(_events, e => e.Id == Language.Get("Lang.ExpressModel"));

            //按拼音排序，每行带未勾选的 IsSelected
            Assert.Equal(new[] { "阿里快递", "张三快递" }, DataCache.ExpressModel.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["NAME"]));
            // The value goes through ToString and bool.Parse, so the check holds whether the
            // column stores a bool or its text.
            Assert.All(DataCache.ExpressModel.Rows.Cast<System.Data.DataRow>(), r => Assert.False(bool.Parse(r["IsSelected"].ToString())));
            // Single fails if the status 1 client was loaded too, so only the status 2 row may be
            // in the table.
            Assert.Equal("已审核", DataCache.Client.Rows.Cast<System.Data.DataRow>().Single()["NAME"]);
            // The seeded JSON {"key":"密钥"} must give exactly one property, whose Memo is the JSON
            // value.
            Assert.Equal("密钥", DataCache.ConnectedServiceProvider.Single().PropertyList.Single().Memo);
            // Here the column is read as "Name", not the upper-case names of the query tables, and
            // the Lang.None row comes before the one database row.
            Assert.Equal(new[] { Language.Get("Lang.None"), "DHL" }, DataCache.ConnectedTrackNetwrok.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Name"]));
        }

        [Fact]
        public void FailingQuery_ReportsFailedWithMessage()
        {
            // Renaming the table makes the currency query fail; finally renames it back so later
            // tests find it even if the assertion throws.
            Db.Execute("rename table t_currency to t_currency_away");
            try
            {
                Assert.Null(DataCache.LoadCurrency());
            }
            finally
            {
                Db.Execute("rename table t_currency_away to t_currency");
            }

            // LoadCurrency is called directly and its events are checked right away, so it reports
            // Start, Failed and Finish in this order before it returns.
            Assert.Equal(new[] { LoadingEvent.LoadingEventType.Start, LoadingEvent.LoadingEventType.Failed, LoadingEvent.LoadingEventType.Finish }, _events.Select(e => e.Type).ToArray());
            // The failure message carries the database error, which names the missing table.
            Assert.Contains("t_currency", _events[1].Message);
        }

        [Fact]
        public void FailedTrackNetworkRequest_KeepsTheLoadedTable()
        {
            Db.Execute("delete from t_config_tracking_network", "insert into t_config_tracking_network (name, website) values ('DHL', 'https://www.dhl.com')");
            // A first, successful load gives the table that the failed load below must leave in
            // place.
            DataCache.LoadConnectedTrackNetwrok();
            var loaded = DataCache.ConnectedTrackNetwrok;
            Db.Execute("rename table t_config_tracking_network to t_tracking_away");
            try
            {
                // With the table renamed, the request behind this load fails and the loader
                // returns null.
                Assert.Null(DataCache.LoadConnectedTrackNetwrok());
            }
            finally
            {
                Db.Execute("rename table t_tracking_away to t_config_tracking_network");
            }

            // Same checks reference identity: a failed load neither clears nor replaces the table
            // loaded before.
            Assert.Same(loaded, DataCache.ConnectedTrackNetwrok);
        }
    }
}
