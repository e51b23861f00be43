/*
 * Builds the lookup lists that selection controls use, such as drop-down options, from database
 * rows and fixed language text. Most properties follow one pattern. When Cache is true they read a
 * table held by DataCache, and they call the matching DataCache.Load method when that table is
 * null or Cache is false. They then map each DataRow to a model through Converter.Convert. When
 * Optional is true they put a "Lang.None" placeholder at index 0. Some properties skip that
 * pattern: they run SQL through DataRequest directly or build fixed entries, and several of them
 * ignore Optional. Every read of a property repeats the lookup and returns a newly built result.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Core.Proxy;
using CM.Models;
using System.Linq;

namespace CM.Data
{
    /// <summary>
    /// Holds no state apart from the two flags. The getters read Cache and Optional at the moment a
    /// property is read, so set both flags before reading.
    /// </summary>
    public class DynamicDataProvider
    {
        /// <summary>
        /// Leaves Cache and Optional false, so each property goes straight to its DataCache.Load
        /// call and adds no placeholder row.
        /// </summary>
        public DynamicDataProvider()
        {
        }

        /// <summary>
        /// Sets only Optional. Cache stays false, so data still comes from the loaders and not from
        /// the DataCache tables.
        /// </summary>
        public DynamicDataProvider(bool option)
        {
            this.Optional = option;
        }

        /// <summary>
        /// 是否使用缓存
        /// </summary>
        public bool Cache { get; set; }

        /// <summary>
        /// 是否包含可选项
        /// </summary>
        public bool Optional { get; set; }

        /// <summary>
        /// 添加字段类型(下拉)
        /// </summary>
        public List<ExpressModel> CostLableType
        {
            // Runs its query on every read and never consults DataCache. It also ignores Optional,
            // so no placeholder is added.
            get
            {
                // This empty table is replaced by the query result on the next assignment and is
                // never used itself.
                DataTable dt = new DataTable();
                string strSql = @"SELECT distinct m.mark FROM t_merged_cost m where m.mark is not null";
                dt = DataRequest.Query(strSql);
                // Returns null instead of an empty list when the query gives no table, so callers
                // of this property must check for null.
                if (dt == null)
                { return null; }
                // Gives one entry per distinct non-null mark; only Name is filled and the other
                // fields keep their defaults.
                var list = (from DataRow item in dt.Rows
                            select new ExpressModel
                            {
                                // DataRow lookup by column name falls back to a case-insensitive
                                // match, so "MARK" finds the column whether the provider reports
                                // it as mark or MARK.
                                Name = Converter.Convert<string>(item["MARK"])
                            }).ToList();
                return list;
            }
        }

        /// <summary>
        /// 添加费用类型(下拉)
        /// </summary>
        public List<ExpressModel> CostModel
        {
            // Builds its options from one comma-separated config value and not from rows, and it
            // bypasses the cache. Optional is not applied here.
            get
            {
                DataTable dt = null;
                string strSql = @"select t.value from t_config t where t.key='cost.type'";
                // Expects exactly one scalar value; the config key selects the row that holds the
                // list.
                string configResult = DataRequest.QueryOne<string>(strSql);
                // Split keeps empty pieces and surrounding spaces. For example "a,,b" gives three
                // names: "a", "" and "b". A value with no comma gives one entry.
                string[] sArray = configResult.Split(',');
                // Copies the pieces into a one-column table so that the same row-to-model mapping
                // as in the other properties can be used below.
                dt = new DataTable();
                dt.Columns.Add("Name", typeof(string));
                foreach (string item in sArray)
                {
                    DataRow row = dt.NewRow();
                    row["Name"] = Converter.Convert<string>(item);
                    dt.Rows.Add(row);
                }
                var list = (from DataRow item in dt.Rows
                            select new ExpressModel
                            {
                                // Reads "NAME" from a column created as "Name"; the
                                // case-insensitive column lookup resolves it.
                                Name = Converter.Convert<string>(item["NAME"])
                            }).ToList();
                return list;
            }
        }

        /// <summary>
        /// 通道类型
        /// </summary>
        public List<ExpressModel> ExpressModel
        {
            // Uses the standard cache-then-load path. The result carries Id, Code, Name and Status
            // for each row.
            get
            {
                DataTable dt = null;
                // When Cache is false the variable stays null and the load below always runs.
                if (this.Cache)
                {
                    dt = DataCache.ExpressModel;
                }

                // This one null check covers both a disabled cache and a cache slot that holds no
                // table yet.
                if (dt == null)
                {
                    dt = DataCache.LoadExpressModel();
                }

                var list = (from DataRow item in dt.Rows
                            select new ExpressModel
                            {
                                Id = Converter.Convert<int?>(item["ID"]),
                                Code = Converter.Convert<string>(item["CODE"]),
                                Name = Converter.Convert<string>(item["NAME"]),
                                Status = Converter.Convert<int?>(item["STATUS"]),
                            }).ToList();
                // The placeholder has only a Name. Its Id, Code and Status stay null, so a caller
                // can tell it apart from a real row by its null Id.
                if (this.Optional)
                {
                    list.Insert(0, new ExpressModel { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 角色
        /// </summary>
        public DataTable Role
        {
            // Returns the DataTable itself instead of a model list, so callers bind to its columns
            // directly.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.Role;
                }

                if (dataTable == null)
                {
                    // Passes null to the loader, as most of the Load calls here do.
                    dataTable = DataCache.LoadRole(null);
                }

                // The placeholder is a real DataRow; every column except NAME stays DBNull. The
                // table must therefore have a NAME column.
                if (this.Optional == true)
                {
                    DataRow row = dataTable.NewRow();
                    row["NAME"] = Language.Get("Lang.None");
                    // InsertAt puts the row at position 0, so it appears first when the table is
                    // bound or iterated.
                    dataTable.Rows.InsertAt(row, 0);
                }

                return dataTable;
            }
        }

        /// <summary>
        /// 公司
        /// </summary>
        public List<Organization> Organization
        {
            // Maps each organization row to an Organization with all of its columns. Site reuses
            // this property and then filters by Type.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.Organization;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadOrganization(null);
                }
                var list = (from DataRow item in dataTable.Rows
                            select new Organization
                            {
                                Id = Converter.Convert<int?>(item["ID"]),
                                Name = Converter.Convert<string>(item["NAME"]),
                                Alias = Converter.Convert<string>(item["ALIAS"]),
                                Type = Converter.Convert<Int16>(item["TYPE"]),
                                Address = Converter.Convert<string>(item["ADDRESS"]),
                                Contact = Converter.Convert<string>(item["CONTACT"]),
                                Phone = Converter.Convert<string>(item["PHONE"]),
                                CreateUser = Converter.Convert<string>(item["CREATE_USER"]),
                                CreateDate = Converter.Convert<DateTime>(item["CREATE_DATE"]),
                                ModifyUser = Converter.Convert<string>(item["MODIFY_USER"]),
                                ModifyDate = Converter.Convert<DateTime>(item["MODIFY_DATE"]),
                                Status = Converter.Convert<Int16>(item["STATUS"]),
                                Memo = Converter.Convert<string>(item["MEMO"]),
                            }).ToList();
                if (this.Optional)
                {
                    // The placeholder keeps Type at its default of 0, so any filter on Type drops
                    // it.
                    list.Insert(0, new Organization { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 站点
        /// </summary>
        public List<Organization> Site
        {
            // Reads from a fresh DynamicDataProvider with both flags false. This instance's Cache
            // setting therefore has no effect: organizations always come from
            // DataCache.LoadOrganization. The inner list also has no placeholder.
            get
            {
                // Keeps only the organizations whose Type equals 3. For example, rows with Type 1,
                // 3 and 3 give a list of two entries.
                var dataTable = (from item in new DynamicDataProvider().Organization
                                 where item.Type == 3
                                 select item).ToList();
                // The placeholder is added after filtering, so it stays even though its Type is 0.
                if (this.Optional)
                {
                    dataTable.Insert(0, new Organization { Name = Language.Get("Lang.None") });
                }
                return dataTable;
            }
        }

        /// <summary>
        /// 运输商
        /// </summary>
        public List<ServiceProvider> ServiceProvider
        {
            // Same cache-then-load pattern as the others. Status here is a nullable Int16, unlike
            // the non-nullable Status in Organization.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.ServiceProvider;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadServiceProvider(null);
                }

                var list = (from DataRow item in dataTable.Rows
                            select new ServiceProvider
                            {
                                Id = Converter.Convert<int?>(item["ID"]),
                                Name = Converter.Convert<string>(item["NAME"]),
                                Address = Converter.Convert<string>(item["ADDRESS"]),
                                Contact = Converter.Convert<string>(item["CONTACT"]),
                                Phone = Converter.Convert<string>(item["PHONE"]),
                                Account = Converter.Convert<string>(item["ACCOUNT"]),
                                Status = Converter.Convert<Int16?>(item["STATUS"]),
                                Memo = Converter.Convert<string>(item["MEMO"]),
                            }).ToList();
                if (this.Optional)
                {
                    list.Insert(0, new ServiceProvider { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 发件方式
        /// </summary>
        public List<ReplenishmentType> ReplenishmentType
        {
            // Each entry carries only its TYPE text, so the placeholder text goes into Type,
            // because this model is not given a Name.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.ReplenishmentType;
                }

                if (dataTable == null)
                {
                    // Unlike most of the loaders here, this one takes no argument.
                    dataTable = DataCache.LoadReplenishmentType();
                }

                var list = (from DataRow item in dataTable.Rows
                            select new ReplenishmentType
                            {
                                Type = Converter.Convert<string>(item["TYPE"]),
                            }).ToList();
                if (this.Optional)
                {
                    list.Insert(0, new ReplenishmentType { Type = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 服务产品
        /// </summary>
        public List<ServiceType> ServiceType
        {
            // Maps service product rows, including the API_CODE column, into ServiceType models.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.ServiceType;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadServiceType(null);
                }
                var list = (from DataRow item in dataTable.Rows
                            select new ServiceType
                            {
                                Id = Converter.Convert<int?>(item["ID"]),
                                Name = Converter.Convert<string>(item["NAME"]),
                                CreateUser = Converter.Convert<string>(item["CREATE_USER"]),
                                CreateDate = Converter.Convert<DateTime>(item["CREATE_DATE"]),
                                ModifyUser = Converter.Convert<string>(item["MODIFY_USER"]),
                                ModifyDate = Converter.Convert<string>(item["MODIFY_DATE"]),
                                Status = Converter.Convert<Int16>(item["STATUS"]),
                                Memo = Converter.Convert<string>(item["MEMO"]),
                                ApiCode = Converter.Convert<string>(item["API_CODE"])
                            }).ToList();
                if (this.Optional)
                {
                    list.Insert(0, new ServiceType { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 分拣规则
        /// </summary>
        public List<SortingRule> SortingRule
        {
            // Maps sorting rule rows. The RULE column is carried through as a plain string and is
            // not parsed here.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.SortingRule;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadSortingRule(null);
                }
                var list = (from DataRow item in dataTable.Rows
                            select new SortingRule
                            {
                                Id = Converter.Convert<int?>(item["ID"]),
                                Name = Converter.Convert<string>(item["NAME"]),
                                Description = Converter.Convert<string>(item["DESCRIPTION"]),
                                Rule = Converter.Convert<string>(item["RULE"]),
                                CreateUser = Converter.Convert<string>(item["CREATE_USER"]),
                                CreateDate = Converter.Convert<DateTime>(item["CREATE_DATE"]),
                                ModifyUser = Converter.Convert<string>(item["MODIFY_USER"]),
                                ModifyDate = Converter.Convert<DateTime>(item["MODIFY_DATE"])
                            }).ToList();
                if (this.Optional)
                {
                    list.Insert(0, new SortingRule { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 协议价
        /// </summary>
        public List<Price> Price
        {
            // Reads agreed prices. SupplierCost below uses the same Price mapping; the two differ
            // only in their cache slot and loader.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.Price;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadPrice(null);
                }
                var list = (from DataRow item in dataTable.Rows
                            select new Price
                            {
                                Id = Converter.Convert<int?>(item["ID"]),
                                Name = Converter.Convert<string>(item["NAME"]),
                                CustomsFee = Converter.Convert<decimal?>(item["CUSTOMS_FEE"]),
                                FuelFee = Converter.Convert<decimal?>(item["FUEL_FEE"]),
                                Discount = Converter.Convert<decimal?>(item["DISCOUNT"]),
                                CreateUser = Converter.Convert<string>(item["CREATE_USER"]),
                                CreateDate = Converter.Convert<DateTime>(item["CREATE_DATE"]),
                                ModifyUser = Converter.Convert<string>(item["MODIFY_USER"]),
                                ModifyDate = Converter.Convert<DateTime>(item["MODIFY_DATE"]),
                                Status = Converter.Convert<Int16>(item["STATUS"]),
                                Memo = Converter.Convert<string>(item["MEMO"])
                            }).ToList();
                if (this.Optional)
                {
                    list.Insert(0, new Price { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 供应商成本价
        /// </summary>
        public List<Price> SupplierCost
        {
            // Same mapping as Price, but the rows come from the supplier-cost cache slot or
            // loader.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.SupplierCost;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadSupplierCost(null);
                }
                var list = (from DataRow item in dataTable.Rows
                            select new Price
                            {
                                Id = Converter.Convert<int?>(item["ID"]),
                                Name = Converter.Convert<string>(item["NAME"]),
                                CustomsFee = Converter.Convert<decimal?>(item["CUSTOMS_FEE"]),
                                FuelFee = Converter.Convert<decimal?>(item["FUEL_FEE"]),
                                Discount = Converter.Convert<decimal?>(item["DISCOUNT"]),
                                CreateUser = Converter.Convert<string>(item["CREATE_USER"]),
                                CreateDate = Converter.Convert<DateTime>(item["CREATE_DATE"]),
                                ModifyUser = Converter.Convert<string>(item["MODIFY_USER"]),
                                ModifyDate = Converter.Convert<DateTime>(item["MODIFY_DATE"]),
                                Status = Converter.Convert<Int16>(item["STATUS"]),
                                Memo = Converter.Convert<string>(item["MEMO"])
                            }).ToList();
                if (this.Optional)
                {
                    list.Insert(0, new Price { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 货币币种
        /// </summary>
        public List<Currency> Currency
        {
            // Only the name and exchange rate are mapped; EXCHANGE_RATE becomes a nullable
            // decimal.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.Currency;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadCurrency(null);
                }
                var list = (from DataRow item in dataTable.Rows
                            select new Currency
                            {
                                Name = Converter.Convert<string>(item["NAME"]),
                                ExchangeRate = Converter.Convert<decimal?>(item["EXCHANGE_RATE"])
                            }).ToList();
                if (this.Optional)
                {
                    list.Insert(0, new Currency { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 定时任务时间表
        /// </summary>
        public List<KeyValueEntry> Schedule
        {
            // Builds key/value entries whose display name comes from language text. Rows without a
            // translation are left out.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.Schedule;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadSchedule(null);
                }

                // The list is filled row by row, not by a projection, because some rows are
                // skipped.
                List<KeyValueEntry> list = new List<KeyValueEntry>();
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    var key = Converter.Convert<string>(dataTable.Rows[i]["KEY"]);
                    var value = Converter.Convert<string>(dataTable.Rows[i]["VALUE"]);
                    // The key picks the language entry. For example, a KEY of abc is looked up as
                    // "Lang.Enum.Config.abc".
                    var name = Language.Get("Lang.Enum.Config." + key);
                    // A row whose text lookup gives null or an empty string is skipped. The list
                    // can therefore be shorter than the table: 5 rows with 2 untranslated keys
                    // give 3 entries.
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }
                    list.Add(new KeyValueEntry { Key = key, Value = value, Name = name });
                }
                if (this.Optional)
                {
                    // The placeholder has no Key or Value, only the Name.
                    list.Insert(0, new KeyValueEntry { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 用户
        /// </summary>
        public List<User> User
        {
            // User Id is read as a string, unlike the integer ids of the other models.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.User;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadUser(null);
                }

                var list = (from DataRow item in dataTable.Rows
                            select new User
                            {
                                Id = Converter.Convert<string>(item["ID"]),
                                Account = Converter.Convert<string>(item["ACCOUNT"]),
                                Name = Converter.Convert<string>(item["NAME"]),
                            }).ToList();
                if (this.Optional)
                {
                    // Id is set to null explicitly, so a selected placeholder yields no user id.
                    list.Insert(0, new User { Id = null, Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 客户
        /// </summary>
        public List<Customer> Client
        {
            // Maps customer rows to Customer models. The property is named Client, but the model
            // type is Customer.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.Client;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadClient(null);
                }

                var list = (from DataRow item in dataTable.Rows
                            select new Customer
                            {
                                Id = Converter.Convert<int?>(item["ID"]),
                                Name = Converter.Convert<string>(item["NAME"]),
                                Email = Converter.Convert<string>(item["EMAIL"]),
                                MobilePhone = Converter.Convert<string>(item["MOBILE_PHONE"]),
                                ManagerName = Converter.Convert<string>(item["MANAGER_NAME"]),
                                CreateDate = Converter.Convert<DateTime>(item["CREATE_DATE"]),
                            }).ToList();
                // Same placeholder rule as the other properties; comparing with true has the same
                // effect as testing the flag directly.
                if (this.Optional == true)
                {
                    list.Insert(0, new Customer { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 已连接对接的配置
        /// </summary>
        public List<ServiceProviderConnectionMessage> ConnectedServiceProvider
        {
            // The cache and the loader already give typed objects here, so no row mapping is done.
            get
            {
                List<ServiceProviderConnectionMessage> dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.ConnectedServiceProvider;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadConnectedServiceProvider();
                }
                // The placeholder is inserted into the list object that came from the cache or the
                // loader; this getter makes no copy of it first.
                if (this.Optional == true)
                {
                    dataTable.Insert(0, new ServiceProviderConnectionMessage { Name = Language.Get("Lang.None"), });
                }

                return dataTable;
            }
        }

        /// <summary>
        /// 已连接的轨迹的节点
        /// </summary>
        public DataTable ConnectedTrackNetwrok
        {
            // Returns the table unchanged. Optional is not applied here, so no placeholder row is
            // added.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.ConnectedTrackNetwrok;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadConnectedTrackNetwrok();
                }

                return dataTable;
            }
        }

        /// <summary>
        /// 产品组
        /// </summary>
        public List<StringEntry> ExpressModelGroup
        {
            // Gives only the group names; StringEntry.Value is left unset.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.ExpressModelGroup;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadExpressModelGroup();
                }

                var list = (from DataRow item in dataTable.Rows
                            select new StringEntry
                            {
                                Name = Converter.Convert<string>(item["NAME"])
                            }).ToList();
                if (this.Optional)
                {
                    list.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 目的国家
        /// </summary>
        public List<Destination> Destination
        {
            // Maps destination rows, including the postcode and phone expression strings, which
            // are passed through without being checked.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.Destination;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadDestination();
                }

                var list = (from DataRow item in dataTable.Rows
                            select new Destination
                            {
                                Id = Converter.Convert<int?>(item["ID"]),
                                Name = Converter.Convert<string>(item["NAME"]),
                                PostcodeExpression = Converter.Convert<string>(item["POSTCODE_EXPRESSION"]),
                                PhoneExpression = Converter.Convert<string>(item["PHONE_EXPRESSION"]),
                                Code = Converter.Convert<string>(item["CODE"]),
                                Alias = Converter.Convert<string>(item["ALIAS"])
                            }).ToList();
                if (this.Optional == true)
                {
                    list.Insert(0, new Destination { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }

        /// <summary>
        /// 轨迹类型
        /// </summary>
        public List<StringEntry> TrackingConfig
        {
            // Queries the tracking config table directly each time and ignores both Cache and
            // Optional.
            get
            {
                string strSql = "select t.code,t.name from T_TRACKING_CONFIG t";
                DataTable dt = DataRequest.Query(strSql);
                // The array has one extra slot for the placeholder, so it can be filled without
                // resizing. For example, 4 rows give 5 entries.
                StringEntry[] array = new StringEntry[dt.Rows.Count + 1];
                // The placeholder always takes slot 0, whatever Optional is set to.
                array[0] = new StringEntry { Value = "", Name = Language.Get("Lang.None") };

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var value = Converter.Convert<string>(dt.Rows[i]["CODE"]);
                    var name = Converter.Convert<string>(dt.Rows[i]["NAME"]);
                    // Row i goes to slot i + 1, behind the placeholder, keeping the query's row
                    // order.
                    array[i + 1] = new StringEntry { Value = value, Name = name };
                }
                return array.ToList();
            }
        }

        /// <summary>
        /// 执行动作
        /// </summary>
        public List<StringEntry> Action
        {
            // Returns six fixed action entries. Each pairs a localized label with an action code,
            // and nothing is read from the database.
            get
            {
                // Optional is not applied here, so the list always holds exactly these six entries
                // in this order.
                List<StringEntry> list = new List<StringEntry>();
                list.Add(new StringEntry(Language.Get("Lang.CheckIn"), "INBOUND"));
                list.Add(new StringEntry(Language.Get("Lang.CheckOut"), "OUTBOUND"));
                list.Add(new StringEntry(Language.Get("Lang.SiteSending"), "SEND"));
                list.Add(new StringEntry(Language.Get("Lang.SiteReceiving"), "RECEIVE"));
                list.Add(new StringEntry(Language.Get("Lang.OrderIntercept"), "INTERCEPT"));
                list.Add(new StringEntry(Language.Get("Lang.Arrears"), "UNPAID"));
                return list;
            }
        }

        /// <summary>
        /// 轨迹类型
        /// </summary>
        public DataTable OrderTracks
        {
            // Reads from the cache or the loader, like the others, but always adds a placeholder
            // row, even when Optional is false.
            get
            {
                DataTable dataTable = null;
                if (this.Cache)
                {
                    dataTable = DataCache.OrderTrack;
                }

                if (dataTable == null)
                {
                    dataTable = DataCache.LoadOrderTrack();
                }

                // Only NAME is set on the new row; every other column stays DBNull.
                DataRow row = dataTable.NewRow();
                row["NAME"] = Language.Get("Lang.None");
                dataTable.Rows.InsertAt(row, 0);

                return dataTable;
            }
        }
        /// <summary>
        /// 轨迹类型
        /// </summary>
        public List<OrderTrack> OrderTracksList
        {
            // Queries the tracking config table directly on each read, with no cache and no
            // placeholder.
            get
            {
                DataTable dataTable = null;
                string strSql = @"  select t.id, t.code, t.name, t.alias, t.tracking_status
                                  from t_tracking_config t
                                 where 1 = 1
                                 order by t.create_date desc";
                dataTable = DataRequest.Query(strSql);
                // OrderTrack is built through its constructor, so the argument order must match
                // that constructor's parameters: id, code, name, alias, tracking status.
                var list = (from DataRow item in dataTable.Rows
                            select new OrderTrack
                            (
                              Converter.Convert<int?>(item["ID"]),
                              Converter.Convert<string>(item["CODE"]),
                              Converter.Convert<string>(item["NAME"]),
                              Converter.Convert<string>(item["ALIAS"]),
                              Converter.Convert<int?>(item["TRACKING_STATUS"])
                            )).ToList();
                return list;
            }
        }
        /// <summary>
        /// 银行账户
        /// </summary>
        public List<StringEntry> BankAccount
        {
            // Builds eleven fixed entries. Value and Name for each entry come from the numbered
            // language keys, so the account details live in the language resources.
            get
            {
                // Entry n reads "Lang.BankAccount.n" for its Value and "Lang.BankAccountName.n"
                // for its Name, for n from 1 to 11. Adding an account needs another pair of keys
                // and another entry here.
                StringEntry[] entries = new StringEntry[] {
                    new StringEntry { Value = Language.Get("Lang.BankAccount.1"), Name = Language.Get("Lang.BankAccountName.1") },
                    new StringEntry { Value = Language.Get("Lang.BankAccount.2"), Name = Language.Get("Lang.BankAccountName.2") },
                    new StringEntry { Value = Language.Get("Lang.BankAccount.3"), Name = Language.Get("Lang.BankAccountName.3") },
                    new StringEntry { Value = Language.Get("Lang.BankAccount.4"), Name = Language.Get("Lang.BankAccountName.4") },
                    new StringEntry { Value = Language.Get("Lang.BankAccount.5"), Name = Language.Get("Lang.BankAccountName.5") },
                    new StringEntry { Value = Language.Get("Lang.BankAccount.6"), Name = Language.Get("Lang.BankAccountName.6") },
                    new StringEntry { Value = Language.Get("Lang.BankAccount.7"), Name = Language.Get("Lang.BankAccountName.7") },
                    new StringEntry { Value = Language.Get("Lang.BankAccount.8"), Name = Language.Get("Lang.BankAccountName.8") },
                    new StringEntry { Value = Language.Get("Lang.BankAccount.9"), Name = Language.Get("Lang.BankAccountName.9") },
                    new StringEntry { Value = Language.Get("Lang.BankAccount.10"), Name = Language.Get("Lang.BankAccountName.10") },
                    new StringEntry { Value = Language.Get("Lang.BankAccount.11"), Name = Language.Get("Lang.BankAccountName.11") },
                };
                var list = entries.ToList();
                // The placeholder goes before the eleven accounts, so the list then has twelve
                // entries.
                if (this.Optional)
                {
                    list.Insert(0, new StringEntry { Name = Language.Get("Lang.None") });
                }
                return list;
            }
        }
    }
}
