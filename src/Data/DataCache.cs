/*
 * Loads the CM module's shared reference data into static properties that the rest of the program
 * reads. Most tables come from SQL queries through DataRequest.Query. The connected service
 * providers and the tracking networks come from HTTP posts through DataRequest.Post. Every Load*
 * method follows the same sequence: it raises a Start event, fetches the data, replaces the static
 * property only if the fetch succeeds, and raises Success or Failed. It then always raises Finish
 * with the elapsed milliseconds, and all of these events reach LogHandler through Info. Load()
 * queues most loaders on the thread pool and returns at once, so readers can see null or stale
 * tables until each loader finishes.
 */
using CM.Models;
using CM.Utils;
using Core.Proxy;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Threading;

namespace CM.Data
{
    /// <summary>
    /// 当前类负责CM模块通用数据加载(服务商、快递模型、物流服务类型、物流时效、报价表、费用类型等)
    /// </summary>
    public class DataCache
    {
        /// <summary>
        /// 加载事件处理
        /// </summary>
        public static Action<LoadingEvent> LogHandler { get; set; }

        /// <summary>
        /// 快递模型数据源
        /// </summary>
        public static DataTable ExpressModel { get; private set; }

        /// <summary>
        /// 角色数据源
        /// </summary>
        public static DataTable Role { get; private set; }

        /// <summary>
        /// 组织数据源
        /// </summary>
        public static DataTable Organization { get; private set; }

        /// <summary>
        /// 服务商数据源
        /// </summary>
        public static DataTable ServiceProvider { get; private set; }

        /// <summary>
        /// 物流服务类型数据源
        /// </summary>
        public static DataTable ServiceType { get; private set; }

        /// <summary>
        /// 费用数据源
        /// </summary>
        public static DataTable ReplenishmentType { get; private set; }

        /// <summary>
        /// 物流时效数据源
        /// </summary>
        public static DataTable SortingRule { get; private set; }

        /// <summary>
        /// 报价表数据源
        /// </summary>
        public static DataTable Price { get; private set; }
        /// <summary>
        /// 服务商费用数据源
        /// </summary>
        public static DataTable SupplierCost { get; private set; }

        /// <summary>
        /// 追踪网络数据源
        /// </summary>
        public static DataTable TrackingNetwork { get; private set; }

        /// <summary>
        /// 币别数据源
        /// </summary>
        public static DataTable Currency { get; private set; }

        /// <summary>
        /// 计划任务
        /// </summary>
        public static DataTable Schedule { get; private set; }

        /// <summary>
        /// 用户
        /// </summary>
        public static DataTable User { get; private set; }

        /// <summary>
        /// 客户
        /// </summary>
        public static DataTable Client { get; private set; }

        /// <summary>
        /// 目的地数据源
        /// </summary>
        public static DataTable Destination { get; private set; }

        /// <summary>
        /// 快递模型组
        /// </summary>
        public static DataTable ExpressModelGroup { get; private set; }

        /// <summary>
        /// 追踪配置
        /// </summary>
        public static DataTable OrderTrack { get; private set; }
        public List<StringEntry> TrackingConfig { get; private set; }

        /// <summary>
        /// Api追踪网络配置
        /// </summary>
        public static List<ServiceProviderConnectionMessage> ConnectedServiceProvider { get; private set; }
        /// <summary>
        /// Filled only by LoadConnectedTrackNetwrok. It has the columns Name, Website and
        /// IsSelected, and its first row is a localized "None" entry followed by one row per entry
        /// returned from the tracking network endpoint.
        /// </summary>
        public static DataTable ConnectedTrackNetwrok { get; private set; }

        /// <summary>
        /// 加载数据
        /// </summary>
        public static void Load()
        {
            // These thread pool limits are process-wide, so they also affect every other work item
            // the application queues, not only these loaders. The bool results are ignored, so if
            // the runtime rejects a value, the previous limits stay in effect and nothing reports
            // it.
            ThreadPool.SetMinThreads(1, 1);
            // When this limit takes effect, at most three of the fifteen queued loaders run at the
            // same time and the rest wait in the queue, so the last tables can arrive noticeably
            // later than the first.
            ThreadPool.SetMaxThreads(3, 3);
            //使用异步线程加载数据，这样在遇到问题时不会阻断主线程
            ThreadPool.QueueUserWorkItem((state) => LoadExpressModel());
            // Each lambda ignores the state argument and discards the loader's return value. The
            // static property and the LogHandler events are the only ways to learn the outcome.
            // SupplierCost, Destination and OrderTrack are not queued here, so they stay null
            // until their Load* method is called directly.
            ThreadPool.QueueUserWorkItem((state) => LoadRole());
            ThreadPool.QueueUserWorkItem((state) => LoadOrganization());
            ThreadPool.QueueUserWorkItem((state) => LoadServiceProvider());
            ThreadPool.QueueUserWorkItem((state) => LoadExpressModelGroup());
            ThreadPool.QueueUserWorkItem((state) => LoadReplenishmentType());
            ThreadPool.QueueUserWorkItem((state) => LoadServiceType());
            ThreadPool.QueueUserWorkItem((state) => LoadSortingRule());
            ThreadPool.QueueUserWorkItem((state) => LoadPrice());
            ThreadPool.QueueUserWorkItem((state) => LoadCurrency());
            ThreadPool.QueueUserWorkItem((state) => LoadSchedule());
            ThreadPool.QueueUserWorkItem((state) => LoadUser());
            ThreadPool.QueueUserWorkItem((state) => LoadClient());
            ThreadPool.QueueUserWorkItem((state) => LoadConnectedServiceProvider());
            ThreadPool.QueueUserWorkItem((state) => LoadConnectedTrackNetwrok());
            // This is printed as soon as all work items are queued, which is usually before any
            // data has arrived, so it does not mean the cache is ready.
            Console.WriteLine("主线程结束！");
        }

        /// <summary>
        /// Every loader funnels its progress through this method. When Load() started the loaders,
        /// it runs on thread pool threads, so a LogHandler that touches UI elements must marshal
        /// back to the UI thread itself. A null handler or a null event is silently skipped.
        /// </summary>
        private static void Info(LoadingEvent e)
        {
            if (LogHandler != null && e != null)
            {
                LogHandler(e);
            }
        }

        /// <summary>
        /// 快递模型
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadExpressModel()
        {
            // The stopwatch covers the query and the event calls, and the finally block reports
            // its total as the Finish event's duration in milliseconds.
            var sw = new Stopwatch();
            sw.Start();
            // The localized text serves as the identifier on all four events of this loader, so a
            // listener matches Start, Success or Failed, and Finish by this string.
            var id = Language.Get("Lang.ExpressModel");
            // The query has no status filter, so express models of every status are cached.
            // nlssort with SCHINESE_PINYIN_M is Oracle's linguistic sort, which orders Chinese
            // names by pinyin rather than by raw character code.
            var sql = @"
                    select t.id,
                            t.code,
                            t.name,
                            t.service_type_id,
                            t.tracking_network,
                            t.sorting_id,
                            t.price_list_id,
                            t.multiple_pieces,
                            t.volumetric_method,
                            t.volumetric_ratio,
                            t.support_site,
                            t.published,
                            t.position,
                            t.status,
                            t.memo,
                            t.create_user,
                            t.create_date,
                            t.modify_user,
                            t.modify_date
                        from t_express_model t order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            // The event order on every path is Start, then exactly one of Success or Failed, then
            // Finish from the finally block.
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // The property is assigned only after Query returns. If Query throws, the table
                // loaded earlier (or null on the first run) stays cached for readers.
                ExpressModel = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return ExpressModel;
            }
            catch (Exception ex)
            {
                // The caller gets null, but readers of the static property keep seeing the
                // previous table, so a failed reload does not clear the cache.
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                // The finally block runs after the return value has been chosen in try or catch,
                // so Finish always arrives after Success or Failed, including on failure.
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }
          /// <summary>
            /// 角色
            /// </summary>
            /// <returns></returns>
        public static DataTable LoadRole(object state = null)
        {
            // The role loader uses the same Start, query, Success or Failed, Finish pattern. Its
            // optional state argument is never read.
            var sw = new Stopwatch();
            sw.Start();
            var id = Language.Get("Lang.Role");
            // Only roles with status = 1 are cached, and the permission column is loaded along
            // with them.
            var sql = @"
            select t.id,
                    t.name,
                    t.description,
                    t.permission,
                    t.create_user,
                    t.create_date,
                    t.modify_user,
                    t.modify_date,
                    t.status
                from t_role t where status = 1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // A failed query leaves the earlier Role table in place, so readers keep the last
                // successful result.
                Role = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return Role;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 组织
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadOrganization(object state = null)
        {
            var sw = new Stopwatch();
            sw.Start();
            // The identifier is the localized text for the organization key, so the loader's
            // events are reported under that name.
            var id = Language.Get("Lang.Organization");
            // Only organizations with status = 1 are included, sorted by name in pinyin order.
            var sql = @"
                select t.id,
                        t.name,
                        t.alias,
                        t.type,
                        t.address,
                        t.contact,
                        t.phone,
                        t.create_user,
                        t.create_date,
                        t.modify_user,
                        t.modify_date,
                        t.status,
                        t.memo
                    from t_organization t
                    where t.status = 1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // The assignment happens only on success. On an exception, Organization keeps its
                // previous value and the method returns null.
                Organization = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return Organization;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 服务商
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadServiceProvider(object state = null)
        {
            var sw = new Stopwatch();
            sw.Start();
            // LoadConnectedServiceProvider uses the same localized identifier, so when both run
            // under Load() a listener sees two Start/Finish pairs with the same text.
            var id = Language.Get("Lang.ServiceProvider");
            // Unlike most loaders, this query has no status filter. Providers of every status are
            // cached, and the status column is included so callers can filter themselves.
            var sql = @"
                    select t.id,
                            t.name,
                            t.address,
                            t.contact,
                            t.phone,
                            t.account,
                            t.status,
                            t.memo
                    from t_service_provider t order by nlssort(name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // A failed query leaves ServiceProvider unchanged, so a listener must use the
                // Failed event to tell a stale table from a fresh one.
                ServiceProvider = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return ServiceProvider;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 费用类型
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadReplenishmentType()
        {
            var sw = new Stopwatch();
            sw.Start();
            // Despite the property name, this reads t_charge rather than a dedicated type table.
            var id = Language.Get("Lang.ReplenishmentType");
            // The result has a single column named TYPE with one row per distinct charge type.
            // Duplicate type values in t_charge collapse to one row, so five charges of two types
            // give two rows.
            var sql = "select distinct(type) TYPE FROM t_charge order by nlssort(type,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // A failed query leaves the previous type list cached, or null if no earlier load
                // succeeded.
                ReplenishmentType = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return ReplenishmentType;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 物流服务类型
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadServiceType(object state = null)
        {
            var sw = new Stopwatch();
            sw.Start();
            // The identifier is the localized service type text, and it is attached to all four
            // events from this loader.
            var id = Language.Get("Lang.ServiceType");
            // service_provider_id is loaded so that each service type can be matched to a row in
            // the ServiceProvider table. Only rows with status = 1 are cached.
            var sql = @"
                select t.id,
                        t.name,
                        t.create_user,
                        t.create_date,
                        t.modify_user,
                        t.modify_date,
                        t.status,
                        t.memo,
                        t.api_code,
                        t.service_provider_id
                    from t_service_type t
                    where status = 1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // On an exception the assignment is skipped, so ServiceType keeps whatever an
                // earlier run stored.
                ServiceType = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return ServiceType;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 物流时效
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadSortingRule(object state = null)
        {
            var sw = new Stopwatch();
            sw.Start();
            // The identifier comes from the localized sorting rule text and is used on every event
            // this method raises.
            var id = Language.Get("Lang.SortingRule");
            // Only sorting rules with status = 1 are cached, and the rule column is loaded along
            // with each row's name and description.
            var sql = @"
                select t.id,
                        t.name,
                        t.description,
                        t.rule,
                        t.status,
                        t.create_user,
                        t.create_date,
                        t.modify_user,
                        t.modify_date
                    from t_sorting_rule t
                    where t.status = 1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // If Query throws, SortingRule keeps its previous table and the caller receives
                // null.
                SortingRule = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return SortingRule;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        ///报价表
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadPrice(object state = null)
        {
            var sw = new Stopwatch();
            sw.Start();
            // LoadSupplierCost uses this same identifier, so a listener cannot tell the two price
            // loaders apart from the events alone.
            var id = Language.Get("Lang.PriceList");
            // t_price holds both kinds of price list. This loader takes the type = 1 rows, and
            // LoadSupplierCost takes the type = 2 rows with the identical column list, so Price
            // and SupplierCost share one schema.
            var sql = @"
            select t.id,
                    t.name,
                    t.customs_fee,
                    t.fuel_fee,
                    t.discount,
                    t.create_user,
                    t.create_date,
                    t.modify_user,
                    t.modify_date,
                    t.status,
                    t.memo
                from t_price t
                where t.status = 1 and t.type=1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // A failed query leaves the Price table loaded earlier, and null is returned to
                // the caller.
                Price = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return Price;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 服务商费用
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadSupplierCost(object state = null)
        {
            // This method is not queued by Load(), so SupplierCost remains null until something
            // calls it directly.
            var sw = new Stopwatch();
            sw.Start();
            // The identifier is the same as LoadPrice's, so its Start, Success or Failed, and
            // Finish events carry the same text.
            var id = Language.Get("Lang.PriceList");
            // The query is the same as LoadPrice's except for the filter t.type = 2.
            var sql = @"
            select t.id,
                    t.name,
                    t.customs_fee,
                    t.fuel_fee,
                    t.discount,
                    t.create_user,
                    t.create_date,
                    t.modify_user,
                    t.modify_date,
                    t.status,
                    t.memo
                from t_price t
                where t.status = 1 and t.type=2 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // On an exception, SupplierCost keeps its previous value, which is null if this
                // method has never succeeded.
                SupplierCost = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return SupplierCost;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 币别
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadCurrency(object state = null)
        {
            var sw = new Stopwatch();
            // The stopwatch measures the currency query and is reported in the Finish event.
            sw.Start();
            var id = Language.Get("Lang.Currency");
            // This is the only SQL loader that sorts by plain name rather than by pinyin order. It
            // has no status filter and returns just the name and exchange_rate columns.
            var sql = "select t.name, t.exchange_rate from t_currency t order by t.name";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // If the query fails, the Currency table from the last successful load stays
                // cached.
                Currency = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return Currency;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 计划任务
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadSchedule(object state = null)
        {
            var sw = new Stopwatch();
            // The timing covers the configuration query and appears in the Finish event.
            sw.Start();
            var id = Language.Get("Lang.Schedule");
            // The result is key/value rows from t_config whose key starts with "JOB.". In LIKE
            // only % and _ are wildcards, so the dot is matched literally.
            var sql = "select t.key,t.value from t_config t where t.key like 'JOB.%'";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // A failed query leaves the earlier Schedule rows in place and returns null.
                Schedule = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return Schedule;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }


        /// <summary>
        /// 用户
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadUser(object state = null)
        {
            var sw = new Stopwatch();
            // The stopwatch times this loader and reports the elapsed milliseconds in the Finish
            // event.
            sw.Start();
            var id = Language.Get("Lang.User");
            // There is no status filter. Every user is cached with only id, account, name and
            // create_date, sorted by name in pinyin order.
            var sql = @"select
                            u.id,
                            u.account,
                            u.name,
                            u.create_date
                            from t_user u
                            order by nlssort(u.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // If the query throws, User keeps its previous table.
                User = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return User;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 客户
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadClient(object state = null)
        {
            var sw = new Stopwatch();
            // Timing starts before the Start event, so the reported duration includes event
            // handling.
            sw.Start();
            var id = Language.Get("Lang.Client");
            // Clients are filtered on status = 2, unlike the status = 1 filter used by the other
            // tables, and rows with a null name are excluded.
            var sql = @"
                    select u.id,
                           u.name,
                           u.create_date,
                           u.manager_name,
                           u.email,
                           u.mobile_phone,
                           u.source,
                           u.type,
                           u.settlement_mode,
                           u.settler_name,
                           u.qq,
                           u.wechat,
                           u.msn,
                           u.skype,
                           u.telephone,
                           u.fax,
                           u.feature,
                           u.credit_status,
                           u.credit_limit,
                           u.paydays,
                           u.create_user,
                           u.modify_user,
                           u.modify_date,
                           u.status,
                           u.memo,
                           u.print_pick,
                           u.auth_id
                      from t_client u
                     where u.status = 2  and u.name is not null
                     order by nlssort(u.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // On failure, Client keeps its earlier contents and the caller receives null.
                Client = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return Client;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// Api
        /// 已连接的服务商
        /// </summary>
        /// <returns></returns>
        public static List<ServiceProviderConnectionMessage> LoadConnectedServiceProvider()
        {
            // This loader calls an HTTP endpoint instead of the database, and success is decided
            // by the response's Status field rather than by the absence of an exception.
            var sw = new Stopwatch();
            sw.Start();
            // The identifier is the same as LoadServiceProvider's, so both loaders report under
            // one name.
            var id = Language.Get("Lang.ServiceProvider");
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // The body is empty and the response data is expected to deserialize into a list
                // of ServiceProviderConnectionMessage.
                var result = DataRequest.Post<List<ServiceProviderConnectionMessage>>("/data/config/privder/api", "", 300000, true);
                // Only the exact string "success" counts as success. Any other status, including a
                // different letter case, goes to the else branch.
                if (result.Status == "success")
                {
                    // The list is cached only on success, so a non-success response leaves the
                    // previous list untouched.
                    ConnectedServiceProvider = result.Data;
                    Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                    return ConnectedServiceProvider;
                }
                else
                {
                    // This Failed event has no message, so a listener cannot tell a non-success
                    // status from an exception other than by the missing text.
                    Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed));
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the post or from reading the result are reported with their
                // message, and the cache is left unchanged.
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// Api
        /// 已连接的物流轨迹
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadConnectedTrackNetwrok()
        {
            // The stopwatch times the HTTP call and the table build, and the finally block reports
            // that time with the Finish event.
            var sw = new Stopwatch();
            sw.Start();
            // The identifier is the localized tracking network text and is shared by all four
            // events from this loader.
            var id = Language.Get("Lang.TrackingNetwork");
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                //先在本地建表，成功后再替换缓存，读取方不会看到建了一半的表
                var trackNetwork = new DataTable();
                // Bindings and other code find the columns by these names, so renaming one breaks
                // every reader of ConnectedTrackNetwrok.
                trackNetwork.Columns.Add("Name", typeof(string));
                trackNetwork.Columns.Add("Website", typeof(string));
                trackNetwork.Columns.Add("IsSelected", typeof(bool));

                // The response is a dictionary in which each entry becomes one row, with its key
                // as Name and its value as Website.
                var result = DataRequest.Post<Dictionary<object, object>>("/data/config/tracking/network", "", 300000, true);
                // Like the provider loader, only the exact status "success" builds and publishes
                // the table.
                if (result.Status == "success")
                {
                    StringEntry[] serviceFees = new StringEntry[result.Data.Count];
                    //强制添加空选项行
                    DataRow noneTrackNetwork = trackNetwork.NewRow();
                    // The "None" row is added before the data rows, so it is always row 0. A
                    // successful response with an empty dictionary still yields one row, and two
                    // entries yield three rows.
                    noneTrackNetwork["IsSelected"] = false;
                    // Name and Website both hold the localized "None" text, so this row is
                    // identified by that text rather than by an empty value.
                    noneTrackNetwork["Name"] = Language.Get("Lang.None");
                    noneTrackNetwork["Website"] = Language.Get("Lang.None");
                    trackNetwork.Rows.Add(noneTrackNetwork);

                    // Rows follow the dictionary's enumeration order, so unlike the SQL tables
                    // this one is not sorted by name.
                    foreach (var item in result.Data)
                    {
                        DataRow dr = trackNetwork.NewRow();
                        // Every row starts unselected, which matches the IsSelected column added
                        // above.
                        dr["IsSelected"] = false;
                        // A null value in the response makes ToString throw here. The catch block
                        // turns that into a Failed event, and the cached table is not replaced.
                        dr["Name"] = Converter.Convert<string>(item.Key.ToString());
                        dr["Website"] = Converter.Convert<string>(item.Value.ToString());
                        trackNetwork.Rows.Add(dr);
                    }
                    // The table is published only after all rows are added, so readers on other
                    // threads never see a half-filled table.
                    ConnectedTrackNetwrok = trackNetwork;
                    Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                    return Converter.Convert<DataTable>(ConnectedTrackNetwrok);
                }
                else
                {
                    // A non-success status reports Failed without a message and leaves the
                    // previously cached table in place.
                    Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed));
                    return null;
                }
            }
            catch (Exception ex)
            {
                // On any exception the local table is discarded and ConnectedTrackNetwrok keeps
                // its old value.
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 快递模型组
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadExpressModelGroup()
        {
            // The timing for the group query is reported in the Finish event.
            var sw = new Stopwatch();
            sw.Start();
            var id = Language.Get("Lang.Grouping");
            // Each distinct non-null express_model_group value becomes one row in a single column
            // named name. Models that share a group contribute only one row, and models without a
            // group are skipped.
            var sql = @" select distinct (t.express_model_group) name
                                         from t_express_model t
                                        where t.express_model_group is not null order by nlssort(t.express_model_group,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // This loader passes true as the second argument instead of
                // DataColumnUtils.IsSelectedDefaultFalse, the only query call here that does so.
                ExpressModelGroup = DataRequest.Query(sql, true);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return ExpressModelGroup;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 目的地
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadDestination()
        {
            // This method is not queued by Load(), so Destination stays null until it is called
            // directly.
            var sw = new Stopwatch();
            sw.Start();
            var id = Language.Get("Lang.Des");
            // Only rows with status = 1 are cached. The postcode_expression and phone_expression
            // columns are loaded for each destination along with code and alias.
            var sql = "select t.id,t.name,t.postcode_expression,t.phone_expression,t.code,t.alias from t_des t where t.status = 1 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // If the query throws, Destination keeps its previous table and null is returned.
                Destination = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return Destination;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// 追踪配置
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadOrderTrack()
        {
            // Like Destination and SupplierCost, this loader is not started by Load() and must be
            // called explicitly.
            var sw = new Stopwatch();
            sw.Start();
            var id = Language.Get("Lang.OrderTrack");
            // The condition 1 = 1 filters nothing, so every tracking configuration row is cached
            // regardless of tracking_status.
            var sql = @"select t.id, t.code, t.name, t.alias, t.tracking_status
                                  from t_tracking_config t
                                 where 1 = 1
                                 order by nlssort(t.name,'NLS_SORT=SCHINESE_PINYIN_M')";
            Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Start));
            try
            {
                // A failed query leaves the previous OrderTrack table cached and returns null to
                // the caller.
                OrderTrack = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Success));
                return OrderTrack;
            }
            catch (Exception ex)
            {
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Failed, ex.Message));
                return null;
            }
            finally
            {
                sw.Stop();
                Info(new LoadingEvent(id, LoadingEvent.LoadingEventType.Finish, sw.ElapsedMilliseconds));
            }
        }
    }
}
