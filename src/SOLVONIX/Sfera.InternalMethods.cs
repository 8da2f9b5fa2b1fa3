/*
 * Holds settings-backed static properties and internal helpers that an order-sync layer uses
 * against a SQL Server database. The helpers run maintenance statements per store order and drop
 * database triggers, procedures and functions inside one transaction. Others set customer symbols,
 * build fixed option lists and pick VAT rules for order positions. For returns,
 * MatchReturnPositions calls TryFindPosition and then ValidateReturnPosition, and
 * ThrowReturnMismatch runs a callback before throwing. Most instance methods share the sqlSrv
 * connection, the db_schema name and the nullable wyroznikMapowaniaKategorii, which selects
 * between two SQL fragments wherever it appears.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.InteropServices;
using App.Resources2;
using Broker.BrokerTypes;
using SubSync2.BLL.Interfaces;
using SubSync2.Types.Returns;

namespace SOLVONIX
{
    public abstract partial class Sfera : IDisposable, ISferaOrderReturns
    {
        #region properties

        /// <summary>
        /// Re-reads the setting and parses it on every access, so a changed setting takes effect on
        /// the next read without any cache to reset.
        /// </summary>
        public static WersjaSubiekta CurrentVersion => ParsujWersje(Settings.GetString(StringTable.StringAt1911()));

        /// <summary>
        /// Falls back to Wystawiono_DS when the setting yields no enum value; the same call shape
        /// with a Manual default is used for the KSeF mode below.
        /// </summary>
        public static ConfigEnums.KryteriaRealizacji KryteriumRealizacji => Settings.GetEnum(StringTable.CachedString2436(), ConfigEnums.KryteriaRealizacji.Wystawiono_DS, false);

        public static ConfigEnums.KSeFEngineModes KSeFEngineMode => Settings.GetEnum(StringTable.CachedString2437(), ConfigEnums.KSeFEngineModes.Manual, false);

        /// <summary>
        /// Never negative: a stored value below zero is reported as 0, so callers can use the limit
        /// as a count without checking the sign.
        /// </summary>
        public static int AktualizacjaZwrotnaLimit
        {
            get
            {
                int limit = Settings.GetInt(StringTable.StringAt1974());
                // Clamp example: a stored -5 becomes 0, while 10 passes through unchanged.
                if (limit < 0)
                {
                    limit = 0;
                }
                return limit;
            }
        }

        #endregion



        #region metody wewnętrzne

        /// <summary>
        /// Runs one statement per store order id on its own connection from GetSqlSrv, which the
        /// using block disposes, not on the shared sqlSrv. There is no transaction around the loop,
        /// so if a later id fails, statements already run for earlier ids stay applied. An empty
        /// sequence opens and closes the connection without executing anything.
        /// </summary>
        internal void WyczyscBuforZwrotowRezerwacja(IEnumerable<long> wyczyscBuforStoreOrderIds)
        {
            string db_schema = GetDbSchema();
            using (SqlSrv sqlSrv_ = GetSqlSrv())
            {
                foreach (long storeOrderId in wyczyscBuforStoreOrderIds)
                {
                    // The id, long.MaxValue and the long literal are appended as numbers through
                    // string concatenation. The category discriminator chooses between two
                    // fragments: one fixed text when it has no value, otherwise a prefix plus the
                    // value.
                    sqlSrv_.Execute(StringTable.CachedString2299() + db_schema
                        + StringTable.CachedString2300() + storeOrderId
                        + StringTable.CachedString2301() + (!wyroznikMapowaniaKategorii.HasValue ? StringTable.CachedString2093() : StringTable.CachedString2092() + wyroznikMapowaniaKategorii.ToString())
                        + StringTable.CachedString2302() + db_schema
                        + StringTable.CachedString2211() + StringTable.CachedString2303() + StringTable.TextItem22() + storeOrderId
                        + StringTable.CachedString2304() + long.MaxValue
                        + StringTable.CachedString2305() + db_schema
                        + StringTable.CachedString2306() + 9223372036853775807L
                        + StringTable.CachedString2307() + (!wyroznikMapowaniaKategorii.HasValue ? StringTable.CachedString2094() : wyroznikMapowaniaKategorii.ToString())
                        + StringTable.CachedString2308());
                }
            }
        }

        /// <summary>
        /// With wszystkie_wyrozniki_kategorii false, the given names are used as they are. With it
        /// true, each given name is only a pattern for a lookup query, and the lists are rebuilt
        /// solely from the returned "Name" values, so a default with no match is dropped. Lookups
        /// run before the transaction starts.
        /// </summary>
        protected void UsunSledzenieZmian(bool wszystkie_wyrozniki_kategorii, IEnumerable<string> default_triggers, IEnumerable<string> default_procedures, IEnumerable<string> default_functions)
        {
            EventLog.Write(StringTable.CachedString2309(), EventLog.EventType.Information);
            List<string> triggers = new List<string>(default_triggers);
            List<string> procedures = new List<string>(default_procedures);
            List<string> functions = new List<string>(default_functions);

            if (wszystkie_wyrozniki_kategorii)
            {
                triggers = new List<string>();
                procedures = new List<string>();
                functions = new List<string>();

                foreach (string name in default_triggers)
                {
                    // Every name must start with the same fixed prefix. A bad name throws before
                    // anything is dropped, because validation finishes before BeginTransaction.
                    if (!name.StartsWith(StringTable.CachedString2310()))
                        throw new ArgumentException();

                    // The name is concatenated into the query text; each returned row must have a
                    // "Name" column.
                    List<OrderedDictionary> res = sqlSrv.Query(StringTable.CachedString2311() + name + StringTable.CachedString2312());

                    if (res.Any())
                    {
                        triggers.AddRange(res.Select(o => o["Name"].ToString()));
                    }
                }

                foreach (string name in default_procedures)
                {
                    if (!name.StartsWith(StringTable.CachedString2310()))
                        throw new ArgumentException();

                    List<OrderedDictionary> res = sqlSrv.Query(StringTable.CachedString2313() + name + StringTable.CachedString2312());

                    if (res.Any())
                    {
                        procedures.AddRange(res.Select(o => o["Name"].ToString()));
                    }
                }

                foreach (string name in default_functions)
                {
                    if (!name.StartsWith(StringTable.CachedString2310()))
                        throw new ArgumentException();

                    // Functions use a differently assembled query from triggers and procedures,
                    // but they feed the same "Name" column.
                    List<OrderedDictionary> res = sqlSrv.Query(StringTable.CachedString2314() + StringTable.CachedString2315() + StringTable.CachedString2316() + name + StringTable.CachedString2317());

                    if (res.Any())
                    {
                        functions.AddRange(res.Select(o => o["Name"].ToString()));
                    }
                }
            }

            // Every drop below shares one transaction, so a failure on any object rolls back the
            // drops made so far.
            sqlSrv.BeginTransaction();
            try
            {
                EventLog.Write(StringTable.CachedString2318() + string.Join(StringTable.StringAt1852(), triggers), EventLog.EventType.Information);
                foreach (string trname in triggers)
                {
                    // Triggers are checked for existence under a schema-qualified name, so a
                    // listed trigger missing from db_schema is skipped rather than failing.
                    if (sqlSrv.ObjectExists(this.db_schema + StringTable.CachedString2146() + trname, SqlSrv.DbObjectType.TR))
                    {
                        sqlSrv.Execute(StringTable.CachedString2319() + db_schema + StringTable.CachedString2320() + trname + StringTable.TextItem8());
                    }
                }

                EventLog.Write(StringTable.CachedString2321() + string.Join(StringTable.StringAt1852(), procedures), EventLog.EventType.Information);
                foreach (string spname in procedures)
                {
                    // Procedures, and functions below, are checked by bare name before the
                    // schema-qualified drop runs.
                    if (sqlSrv.ObjectExists(spname, SqlSrv.DbObjectType.P))
                    {
                        sqlSrv.Execute(StringTable.CachedString2322() + db_schema + StringTable.CachedString2320() + spname + StringTable.TextItem8());
                    }
                }

                EventLog.Write(StringTable.CachedString2323() + string.Join(StringTable.StringAt1852(), functions), EventLog.EventType.Information);
                foreach (string spname in functions)
                {
                    if (sqlSrv.ObjectExists(spname, SqlSrv.DbObjectType.FN))
                    {
                        sqlSrv.Execute(StringTable.CachedString2324() + db_schema + StringTable.CachedString2320() + spname + StringTable.TextItem8());
                    }
                }

                sqlSrv.Commit();
            }
            catch (Exception ex)
            {
                sqlSrv.Rollback();
                // Rethrows as a plain Exception with the same message and the original as
                // InnerException, so callers catching a specific type must inspect the inner
                // exception.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sets customer.symbol from the configured khSymbole source. Because khSymbole holds a
        /// single value, at most one branch applies; with no match, the symbol is left as it was.
        /// Login and ID both copy customer.id, but ID also rejects one specific id value.
        /// </summary>
        protected void UtworzSymbolKontrahenta(Customer customer)
        {
            if (khSymbole == KhSymbole.Email)
            {
                customer.symbol = customer.email;
            }
            if (khSymbole == KhSymbole.ID)
            {
                if (customer.id == StringTable.StringAt1872())
                {
                    throw new Exception(StringTable.CachedString2325());
                }
                customer.symbol = customer.id;
            }
            if (khSymbole == KhSymbole.Login)
            {
                customer.symbol = customer.id;
            }
            if (khSymbole == KhSymbole.Phone)
            {
                customer.symbol = customer.phone;
            }
            // An optional runtime extension, when present, gets the customer and the symbol chosen
            // above, and its return value replaces the symbol.
            if (RtExtensions.MethodExists(StringTable.CachedString2326()))
            {
                customer.symbol = RtExtensions.Invoke<string>(StringTable.CachedString2326(), customer, customer.symbol);
            }
        }

        /// <summary>
        /// Swaps id and name on each attribute in place, so calling it twice restores the original
        /// values. A null attributes list is left alone.
        /// </summary>
        protected static void ZamienAtrybutZWartoscia(Product product)
        {
            if (product.attributes != null)
            {
                foreach (IdNamePair attribute in product.attributes)
                {
                    string id = attribute.id;
                    attribute.id = attribute.name;
                    attribute.name = id;
                }
            }
        }

        /// <summary>
        /// Returns 15 fixed pairs, 28 when rozszerzone is set, plus one pair per row of a database
        /// query when bezBazy is false. sql is read only in that last case, so it may be null when
        /// bezBazy is true.
        /// </summary>
        internal static IEnumerable<IdNamePair> BuildDefaultPairs(bool rozszerzone, SqlSrv sql, bool bezBazy)
        {
            List<IdNamePair> pairs = new List<IdNamePair>(new IdNamePair[]
            {
                new IdNamePair(StringTable.CachedString2329(), StringTable.CachedString2330()),
                new IdNamePair(StringTable.CachedString2331(), StringTable.CachedString2332()),
                new IdNamePair(StringTable.CachedString2333(), StringTable.CachedString2334()),
                new IdNamePair(StringTable.CachedString2335(), StringTable.CachedString2336()),
                new IdNamePair(StringTable.CachedString2337(), StringTable.CachedString2338()),
                new IdNamePair(StringTable.CachedString2339(), StringTable.CachedString2340()),
                new IdNamePair(StringTable.CachedString2341(), StringTable.CachedString2342()),
                new IdNamePair(StringTable.CachedString2343(), StringTable.CachedString2344()),
                new IdNamePair(StringTable.CachedString2345(), StringTable.CachedString2346()),
                new IdNamePair(StringTable.CachedString2347(), StringTable.CachedString2348()),
                new IdNamePair(StringTable.CachedString2349(), StringTable.CachedString2350()),
                new IdNamePair(StringTable.CachedString2351(), StringTable.CachedString2352()),
                new IdNamePair(StringTable.CachedString2353(), StringTable.CachedString2354()),
                new IdNamePair(StringTable.CachedString2355(), StringTable.CachedString2356()),
                new IdNamePair(StringTable.CachedString2357(), StringTable.CachedString2358())
            });

            if (rozszerzone)
            {
                pairs.AddRange(new IdNamePair[]
                {
                    new IdNamePair(StringTable.CachedString2359(), StringTable.CachedString2360()),
                    new IdNamePair(StringTable.CachedString2361(), StringTable.CachedString2362()),
                    new IdNamePair(StringTable.CachedString2363(), StringTable.CachedString2364()),
                    new IdNamePair(StringTable.CachedString2365(), StringTable.CachedString2366()),
                    new IdNamePair(StringTable.CachedString2367(), StringTable.CachedString2368()),
                    new IdNamePair(StringTable.CachedString2369(), StringTable.CachedString2370()),
                    new IdNamePair(StringTable.CachedString2371(), StringTable.CachedString2372()),
                    new IdNamePair(StringTable.CachedString2373(), StringTable.CachedString2374()),
                    new IdNamePair(StringTable.CachedString2375(), StringTable.CachedString2376()),
                    new IdNamePair(StringTable.CachedString2377(), StringTable.CachedString2378()),
                    new IdNamePair(StringTable.CachedString2379(), StringTable.CachedString2380()),
                    new IdNamePair(StringTable.CachedString2381(), StringTable.CachedString2382()),
                    new IdNamePair(StringTable.CachedString2383(), StringTable.CachedString2384())
                });
            }

            if (!bezBazy)
            {
                // Takes columns 0 and 1 of each row as id and name. Convert.ToString turns a
                // DBNull cell into an empty string. AddRange enumerates the Select at once, so the
                // query runs inside this call.
                IEnumerable<IdNamePair> fromDb = sql.Query(StringTable.CachedString2385())
                    .Select(o => new IdNamePair(Convert.ToString(o[0]), Convert.ToString(o[1])));
                pairs.AddRange(fromDb);
            }

            return pairs;
        }

        /// <summary>
        /// The NEXO path delegates and passes sqlSrv through, possibly null. Otherwise sqlSrv is
        /// ignored and a fixed list of nine entries is returned.
        /// </summary>
        public static IEnumerable<string> PobierzTransakcjeVAT(bool is_nexo, SqlSrv sqlSrv = null)
        {
            if (is_nexo)
            {
                return SferaNexo.PobierzTransakcjeVAT(sqlSrv);
            }

            return new string[]
            {
                StringTable.CachedString2386(),
                StringTable.CachedString2387(),
                StringTable.CachedString2388(),
                StringTable.CachedString2389(),
                StringTable.CachedString2390(),
                StringTable.CachedString2391(),
                StringTable.StringAt1914(),
                StringTable.CachedString2392(),
                StringTable.CachedString2393()
            };
        }

        /// <summary>
        /// Null-safe COM release. Any exception is swallowed, including the ArgumentException that
        /// Marshal.ReleaseComObject raises for an object that is not a COM object, so callers can
        /// pass any object during cleanup.
        /// </summary>
        public static void ReleaseComObject(object o)
        {
            if (o == null) return;
            try
            {
                Marshal.ReleaseComObject(o);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds fresh lists on every call, 16 entries for the non-NEXO list and 13 for NEXO. Any
        /// version value other than NEXO gets the non-NEXO list.
        /// </summary>
        internal static IEnumerable<string> GetVersionNames(WersjaSubiekta wersja)
        {
            List<string> gt = new List<string>(new string[]
            {
                StringTable.CachedString2394(), StringTable.CachedString2395(), StringTable.CachedString2396(), StringTable.CachedString2397(),
                StringTable.CachedString2398(), StringTable.CachedString2399(), StringTable.CachedString2400(), StringTable.CachedString2401(),
                StringTable.CachedString2402(), StringTable.CachedString2403(), StringTable.CachedString2404(), StringTable.CachedString2405(),
                StringTable.CachedString2406(), StringTable.CachedString2407(), StringTable.CachedString2408(), StringTable.CachedString2409()
            });
            List<string> nexo = new List<string>(new string[]
            {
                StringTable.CachedString2410(), StringTable.CachedString2411(), StringTable.CachedString2412(), StringTable.CachedString2398(),
                StringTable.CachedString2413(), StringTable.CachedString2414(), StringTable.CachedString2415(), StringTable.CachedString2416(),
                StringTable.CachedString2417(), StringTable.CachedString2418(), StringTable.CachedString2419(), StringTable.CachedString2420(),
                StringTable.CachedString2421()
            });

            // The setting inserts one extra entry at index 1 of the non-NEXO list only, giving 17
            // entries. The NEXO result is not affected.
            if (Settings.GetBool(StringTable.CachedString2422()))
            {
                gt.Insert(1, StringTable.CachedString2423());
            }

            return wersja == WersjaSubiekta.NEXO ? nexo : gt;
        }

        /// <summary>
        /// Both arrays share their first four pairs. The two ids that follow appear in both arrays
        /// in swapped order with different names, and NEXO adds two more pairs, for 6 versus 8
        /// entries.
        /// </summary>
        internal static IEnumerable<IdNamePair> GetVersionPairs(WersjaSubiekta wersja)
        {
            IdNamePair[] gt = new IdNamePair[]
            {
                new IdNamePair(StringTable.StringAt1872(), StringTable.CachedString2424()),
                new IdNamePair(StringTable.StringAt1878(), StringTable.CachedString2425()),
                new IdNamePair(StringTable.StringAt1916(), StringTable.CachedString2426()),
                new IdNamePair(StringTable.StringAt1943(), StringTable.CachedString2427()),
                new IdNamePair(StringTable.CachedString2428(), StringTable.CachedString2429()),
                new IdNamePair(StringTable.CachedString2430(), StringTable.CachedString2431())
            };
            IdNamePair[] nexo = new IdNamePair[]
            {
                new IdNamePair(StringTable.StringAt1872(), StringTable.CachedString2424()),
                new IdNamePair(StringTable.StringAt1878(), StringTable.CachedString2425()),
                new IdNamePair(StringTable.StringAt1916(), StringTable.CachedString2426()),
                new IdNamePair(StringTable.StringAt1943(), StringTable.CachedString2427()),
                new IdNamePair(StringTable.CachedString2430(), StringTable.CachedString2432()),
                new IdNamePair(StringTable.CachedString2428(), StringTable.CachedString2433()),
                new IdNamePair(StringTable.StringAt1938(), StringTable.CachedString2434()),
                new IdNamePair(StringTable.StringAt1885(), StringTable.CachedString2435())
            };

            return wersja == WersjaSubiekta.NEXO ? nexo : gt;
        }

        /// <summary>
        /// A rule applies when its product field selects UzyjVatERP and the position is a product,
        /// or when its transport field selects UzyjVatERP and the position is shipping or payment.
        /// If the transport field matches, its answer is final, so a product position under a
        /// transport-only rule gives false. Example: with both fields set, a shipping position
        /// fails the first test on type and passes the second.
        /// </summary>
        internal bool IsVatRuleApplicable(RegulaPodatkowa regula, OrderPosition position)
        {
            if (regula?.ZamienStawkeVAT?.id == RegulaPodatkowa.UzyjVatERP.id
                && position != null
                && position.type == OrderPosition.PositionType.Product)
            {
                return true;
            }

            if (regula?.ZamienStawkeVATTransport?.id == RegulaPodatkowa.UzyjVatERP.id)
            {
                return position != null
                       && (position.type == OrderPosition.PositionType.Shipping
                           || position.type == OrderPosition.PositionType.Payment);
            }

            return false;
        }

        /// <summary>
        /// An empty input returns an empty array without touching the database. Every remote_id
        /// goes through Convert.ToInt64, so a non-numeric id throws even when sub ids take over the
        /// filter.
        /// </summary>
        public RemoteOrSubId[] GetImportedOrdersIdsForReturns(RemoteOrSubId[] ordersIds)
        {
            if (ordersIds.Length == 0)
                return Array.Empty<RemoteOrSubId>();

            // deklaracja pól filtrujacych
            var orderRemoteIds = string.Join(StringTable.CachedString2438(), ordersIds.Select(x => Convert.ToInt64(x.remote_id)));
            var subIds = ordersIds.Select(x => x.sub_id!).Where(x => x is not null).ToArray();
            string whereLikeClause = StringTable.CachedString2439();

            // If any input has a sub_id, the filter switches entirely to LIKE patterns built from
            // the non-null sub ids, and the numeric id list is replaced by a fixed text. Mixed
            // input is therefore filtered by its sub ids alone.
            if (subIds.Length > 0)
            {
                whereLikeClause = string.Join(StringTable.StringAt1852(), subIds.Select(x => EzKod.Likee(x)));
                orderRemoteIds = StringTable.StringAt1872();
            }

            string clause = !wyroznikMapowaniaKategorii.HasValue ? StringTable.CachedString2093() : StringTable.CachedString2092() + wyroznikMapowaniaKategorii.ToString();

            // Placeholder order in importedReturnsSql: {0} schema, {1} remote id list, {2} LIKE
            // clause, {3} category clause.
            string statement = string.Format(importedReturnsSql, db_schema, orderRemoteIds, whereLikeClause, clause);

            var result = sqlSrv.Query(statement);

            return result.Select(RemoteOrSubId.Parsuj).ToArray();
        }

        /// <summary>
        /// Inserts one row linking the return id to the ERP document id through the shared sqlSrv.
        /// Only sub_id goes through SqlSrv.Escape; the remote id, the document id and the store id
        /// value are formatted in as given.
        /// </summary>
        protected void SaveOrderReturnData(int returnDocumentId, RemoteOrSubId returnId)
        {
            string query_insert = string.Format(returnSaveTemplate, this.db_schema, returnId.remote_id, returnDocumentId, SqlSrv.Escape(returnId.sub_id), this.StoreIdSqlInsertParamValue);

            sqlSrv.Execute(query_insert);
        }

        /// <summary>
        /// Does nothing unless loguj is true. The ids are written through string.Concat, which uses
        /// their ToString output.
        /// </summary>
        private void LogReturnMatch(RemoteOrSubId returnStoreOrderId, RemoteOrSubId storeReturnId, bool loguj, string rezerwacja)
        {
            if (!loguj) return;
            var temp = string.Concat(StringTable.CachedString2440(), returnStoreOrderId, StringTable.LoadString2441(), storeReturnId, StringTable.TextItem23(), StringTable.LoadString2442(), rezerwacja, StringTable.CachedString2146(), StringTable.LoadString2443());
            EventLog.Write(temp, EventLog.EventType.Information);
        }

        /// <summary>
        /// Checks two failure cases in order and returns normally when neither holds. Leftover
        /// returned items produce a message listing their Lp values; for example, items 2 and 5 are
        /// joined with the separator. The callback runs, the message is logged and the exception is
        /// thrown.
        /// </summary>
        private void ThrowReturnMismatch(
            RemoteOrSubId returnStoreOrderId,
            RemoteOrSubId remoteOrderId,
            int storeOrderId,
            List<OrderReturnPosition> StoreReturnedItems,
            Action onErrorActionKillFramework)
        {
            if (StoreReturnedItems.Count > 0)
            {
                var positions = string.Join(StringTable.StringAt1852(), StoreReturnedItems.Select(static x => Convert.ToString(x.Lp)));
                var errorMsg = string.Concat(StringTable.LoadString2444(), returnStoreOrderId, StringTable.LoadString2445(), positions);

                // The callback runs before the throw, so if it throws itself, the mismatch message
                // is lost.
                onErrorActionKillFramework();
                EventLog.Write(errorMsg, EventLog.EventType.Information);
                throw new Exception(errorMsg);
            }

            // Reached only when no returned items are left over. A zero store order id means the
            // order was not found, and this path throws without writing to the event log.
            if (storeOrderId == 0)
            {
                var errorMsg = StringTable.LoadString2446()
                               + StringTable.LoadString2447()
                               + remoteOrderId
                               + StringTable.LoadString2448()
                               + returnStoreOrderId
                               + StringTable.StringAt1869()
                               ;
                onErrorActionKillFramework();
                throw new Exception(errorMsg);
            }
        }

        private void ValidateReturnPositionCount(RetunOrderDto order, int count)
        {
            // Only product positions are counted. For example, 3 positions of which 1 is shipping
            // give 2, which must equal count.
            int SubIdCount = order.StoreOrderPositions.Count(static x => x.type == OrderPosition.PositionType.Product);

            // The exception message carries the return id, the order id, the counted product
            // positions and the expected count.
            if (SubIdCount != count)
            {
                throw new Exception($"{StringTable.LoadString2449()}{order.ReturnId}{StringTable.LoadString2450()}" +
                                    $"{StringTable.LoadString2451()}{order.OrderId}{StringTable.LoadString2452()}{SubIdCount}{StringTable.LoadString2453()}{count}");
            }
        }

        /// <summary>
        /// doesntMatch is always a new list. If TryFindPosition fails, validation is skipped and
        /// its message stays in the list. Otherwise the result and any messages come from
        /// ValidateReturnPosition, which is the only step that uses storeQuantity.
        /// </summary>
        private bool MatchReturnPositions(
            RemoteOrSubId returnStoreOrderId,
            RemoteOrSubId remoteOrderId,
            string productNumber,
            string orderNumberExternal,
            decimal storeQuantity,
            bool logUwzglednionoBrakiTowaru,
            OrderPosition[] orderPositions,
            out List<string> doesntMatch,
            Dictionary<string, string> brakujaceTowaryStarySymbol = null)
        {
            doesntMatch = new List<string>();

            bool success = true;
            success = TryFindPosition(returnStoreOrderId, remoteOrderId, productNumber, orderPositions, doesntMatch, logUwzglednionoBrakiTowaru, brakujaceTowaryStarySymbol, orderNumberExternal);

            if (!success)
            {
                return success;
            }

            success = ValidateReturnPosition(returnStoreOrderId, remoteOrderId, productNumber, storeQuantity, logUwzglednionoBrakiTowaru, orderPositions, doesntMatch, orderNumberExternal);

            return success;
        }

        /// <summary>
        /// Looks for a position matching productNumber together with orderNumberExternal. If none
        /// matches and the optional map has an entry for productNumber, the search is repeated with
        /// the mapped symbol. Example: "A" is absent, the map holds A→B, and a position for "B"
        /// exists, so the result is true.
        /// </summary>
        private static bool TryFindPosition(
            RemoteOrSubId returnStoreOrderId,
            RemoteOrSubId remoteOrderId,
            string productNumber,
            OrderPosition[] orderPositions,
            List<string> doesntMatch,
            bool logUwzglednionoBrakiTowaru,
            Dictionary<string, string> brakujaceTowaryStarySymbol,
            string orderNumberExternal)
        {
            string newSymbol = null;
            var orderPosition = orderPositions.FirstOrDefault(CreateStorePositionMatcher(productNumber, orderNumberExternal));

            if (orderPosition == null)
            {
                // A null map skips the retry. A null productNumber with a non-null map makes
                // Dictionary.TryGetValue throw ArgumentNullException.
                if (brakujaceTowaryStarySymbol?.TryGetValue(productNumber, out newSymbol) ?? false)
                {
                    orderPosition = orderPositions.FirstOrDefault(CreateStorePositionMatcher(newSymbol, orderNumberExternal));
                }

                // Only the outcome is returned, not the position found. On failure, one message
                // naming both ids and the original productNumber is added.
                if (orderPosition == null)
                {
                    doesntMatch.Add(
                        $"{StringTable.LoadString2449()}{remoteOrderId}{StringTable.LoadString2454()}{returnStoreOrderId}{StringTable.LoadString2455()}{productNumber}{StringTable.TextItem23()}");
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
