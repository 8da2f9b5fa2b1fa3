/*
 * Keeps a relation table between Sfera notes and external orders, and reads lookup lists for
 * configuration screens: currencies, payment forms, product groups and features, and print
 * templates. It also maps dropdown values to order document types. The order-relation methods open
 * their own SqlSrv through Sfera.GetSqlSrv, while the lookup methods use the SqlSrv the caller
 * passes in. GetImportedOrderFlags first makes sure the relation table and its two indexes exist.
 * It then checks order ids in pages of 200 and merges flags from relations it finds with flags
 * from a second query for ids that have no relation. Both paging methods use quoted string ids
 * when every item is of type ZM and numeric ids otherwise; elsewhere is_nexo chooses between two
 * sets of tables and columns.
 */
using App.Resources2;
using Broker.BrokerTypes;
using SubSync2.BLL.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;

namespace SOLVONIX
{
    public abstract partial class Sfera : IDisposable, ISferaOrderReturns
    {

        #region ISferaOrderReturns

        /// <summary>
        /// Idempotent schema setup, called on every GetImportedOrderFlags run. If the table is
        /// missing it is created with NoteId as the clustered key. If it exists, statements built
        /// from string-table fragments run instead, one of them only when a scalar count is above
        /// zero. Each index is created only when IndexExists reports it absent, so repeat calls
        /// leave existing indexes alone.
        /// </summary>
        private static void EnsureSchemaObjects(SqlSrv sqlSrv, string dbSchema)
        {
            if (!sqlSrv.ObjectExists($"{dbSchema}.BRK_TB_OrderRelation.U", SqlSrv.DbObjectType.U))
            {
                // The script is written against schema dbo, and Replace swaps every "dbo" in the
                // text for dbSchema. Any new identifier that contains "dbo" would be rewritten
                // too.
                sqlSrv.Execute("""
                CREATE TABLE [dbo].[BRK_TB_OrderRelation] 
                (
                    [NoteId] int NOT NULL PRIMARY KEY CLUSTERED,
                        [StorageId] int NOT NULL,
                        [WarehouseId] int NOT NULL,
                        [OrderListingTypeId] nvarchar(1) NOT NULL,
                        [ExternalId] bigint NOT NULL
                );
                """.Replace("dbo", dbSchema));
            }
            else
            {
                // Each statement is text joined from fragments with dbSchema spliced between them.
                // The concatenation order is the SQL itself, so moving a fragment changes the
                // statement.
                sqlSrv.Execute(StringTable.CachedString2223() + dbSchema + StringTable.CachedString2224() + StringTable.CachedString2225() +
                               StringTable.CachedString2226() + dbSchema + StringTable.CachedString2227() + StringTable.CachedString2228());

                sqlSrv.Execute(StringTable.CachedString2229() + dbSchema + StringTable.CachedString2230());

                // GetValue<int> reads a single scalar. The statement below runs only for a
                // positive result, so a zero result leaves the existing table as it is.
                if (sqlSrv.GetValue<int>(StringTable.CachedString2231() + StringTable.CachedString2232() + StringTable.CachedString2233() + dbSchema +
                                         StringTable.CachedString2234() + StringTable.CachedString2225() + StringTable.CachedString2235() +
                                         StringTable.CachedString2226() + dbSchema + StringTable.CachedString2236() +
                                         StringTable.CachedString2237() + StringTable.CachedString2238()) > 0)
                {
                    sqlSrv.Execute(StringTable.CachedString2206() + dbSchema + StringTable.CachedString2239() +
                                   StringTable.CachedString2240() + dbSchema + StringTable.CachedString2241() +
                                   StringTable.CachedString2242() + dbSchema + StringTable.CachedString2243() +
                                   StringTable.CachedString2244() + dbSchema + StringTable.CachedString2245());
                }
            }

            // The table name passed here is built from fragments plus the schema, so the existence
            // check targets the table in the configured schema, not a fixed one.
            if (!sqlSrv.IndexExists("BRK_TB_OrderRelation_StorageId_WarehouseId", StringTable.TextItem12() + dbSchema + StringTable.CachedString2239()))
            {
                // Supports lookups by StorageId and WarehouseId. With ONLINE = OFF, SQL Server
                // locks the table while the index is built.
                sqlSrv.Execute(@$"CREATE NONCLUSTERED INDEX BRK_TB_OrderRelation_StorageId_WarehouseId ON {dbSchema}.BRK_TB_OrderRelation
                (
	                StorageId,
	                WarehouseId
                ) WITH (SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF) ON [PRIMARY];");
            }

            if (!sqlSrv.IndexExists("BRK_TB_OrderRelation_OrderListingTypeId_ExternalId", StringTable.TextItem12() + dbSchema + StringTable.CachedString2239()))
            {
                // Supports lookups by listing type plus ExternalId.
                sqlSrv.Execute(@$"CREATE NONCLUSTERED INDEX BRK_TB_OrderRelation_OrderListingTypeId_ExternalId ON {dbSchema}.BRK_TB_OrderRelation
                (
	                OrderListingTypeId,
	                ExternalId
                ) WITH (SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF) ON [PRIMARY]");
            }
        }

        public static IEnumerable<OrderImportFlag> GetImportedOrderFlags(bool is_nexo, IEnumerable<OrderListItem> order_list_items)
        {
            List<OrderImportFlag> result = new List<OrderImportFlag>();

            // True only when every item's type equals "ZM", ignoring case; an empty list also
            // gives true, since 0 == 0. A single non-ZM item sends the whole call down the numeric
            // path, where every id must parse as long or long.Parse throws.
            bool all_zm = order_list_items.Where(o => o.type.Equals(OrderTypes.ZM.ToString(), StringComparison.OrdinalIgnoreCase)).Count() == order_list_items.Count();

            using (SqlSrv sqlSrv = Sfera.GetSqlSrv())
            {
                var dbSchema = Sfera.GetDbSchema();

                // upewnienie się, że istnieje tabela BRK_TB_OrderRelation
                EnsureSchemaObjects(sqlSrv, dbSchema);

                // Pages keep each IN list at 200 ids or fewer. With 450 items, Skip/Take yields
                // slices 0–199, 200–399 and 400–449.
                const int max_checkable_ids_in_query = 200;
                int pages_count = Helper.GetPagesCount(order_list_items.Count(), max_checkable_ids_in_query);

                for (int i = 0; i < pages_count; i++)
                {
                    // Skip/Take is lazy, so this slice is re-evaluated against order_list_items
                    // each time it is enumerated: in Any, the query join and the missing-id list.
                    var checkable_ids = order_list_items.Skip(i * max_checkable_ids_in_query).Take(max_checkable_ids_in_query);

                    // Skips an empty slice so that no statement is built with an empty IN list.
                    if (!checkable_ids.Any())
                    {
                        continue;
                    }

                    // The category-mapping filter is added only when wyroznikMapowaniaKategorii
                    // has a value; otherwise a fixed fragment fills its place. The same choice is
                    // repeated for the follow-up query below.
                    string sql = StringTable.CachedString2252() + dbSchema + StringTable.CachedString2239() + StringTable.CachedString2253() +
                                 (Sfera.wyroznikMapowaniaKategorii.HasValue
                                     ? $"{StringTable.CachedString2254()}{Sfera.wyroznikMapowaniaKategorii}{StringTable.TextItem20()}"
                                     : StringTable.CachedString2093());

                    if (all_zm)
                    {
                        // String ids are written as literals with each single quote doubled, so
                        // O'1 becomes O''1.
                        sql += StringTable.CachedString2255() + string.Join(StringTable.StringAt1837(), checkable_ids.Select(o => o.id?.Replace("'", "''"))) + StringTable.CachedString2256();
                    }
                    else
                    {
                        // Ids go through long.Parse before being joined, so only numbers reach the
                        // SQL text.
                        sql += StringTable.CachedString2257() + string.Join(StringTable.StringAt1852(), checkable_ids.Select(o => long.Parse(o.id))) + StringTable.CachedString2202();
                    }

                    // Rows found in the relation table become flags through
                    // MapOrderRelationToOrderImportFlag.
                    List<OrderedDictionary> orderRelations = sqlSrv.Query(sql);

                    // uzupełnienie wyników o flagi dla zamówień, dla których istnieje relacja
                    result.AddRange(orderRelations.Select(SferaMapper.MapOrderRelationToOrderImportFlag));

                    // ustawienie flag dla zamówień, dla których relacja nie istnieje
                    sql = null;

                    // Missing ids are worked out against the whole result, which also holds flags
                    // from earlier pages, not just the rows returned for this page.
                    if (all_zm)
                    {
                        List<string> checkable_ids_list = checkable_ids.Select(o => o.id).ToList();
                        // String comparison ignores case, so relation RemoteId "A3" covers page id
                        // "a3". Except also drops duplicates: page ids A1, A1, A2 with a relation
                        // for A2 leave just A1.
                        List<string> missing_ids = checkable_ids_list
                            .Except(result.Select(r => r.RemoteId), StringComparer.OrdinalIgnoreCase)
                            .ToList();

                        if (missing_ids.Any())
                        {
                            // This query reads from a different fragment source than the relation
                            // query. Its rows are mapped with MapOrderToOrderImportFlag instead.
                            sql = StringTable.CachedString2258() + dbSchema + StringTable.CachedString2211() + StringTable.CachedString2259() +
                                  (Sfera.wyroznikMapowaniaKategorii.HasValue
                                      ? $"{StringTable.CachedString2254()}{Sfera.wyroznikMapowaniaKategorii}{StringTable.TextItem20()}"
                                      : StringTable.CachedString2093());
                            sql = sql + StringTable.CachedString2255() + string.Join(StringTable.StringAt1837(), missing_ids.Select(id => id?.Replace("'", "''"))) + StringTable.CachedString2256();
                        }
                    }
                    else
                    {
                        List<long> checkable_ids_list = checkable_ids.Select(o => long.Parse(o.id)).ToList();
                        // Every RemoteId already in result is parsed as long, so a non-numeric
                        // RemoteId from any page makes this throw.
                        List<long> missing_ids = checkable_ids_list
                            .Except(result.Select(r => long.Parse(r.RemoteId)))
                            .ToList();

                        if (missing_ids.Any())
                        {
                            sql = StringTable.CachedString2258() + dbSchema + StringTable.CachedString2211() + StringTable.CachedString2259() +
                                  (Sfera.wyroznikMapowaniaKategorii.HasValue
                                      ? $"{StringTable.CachedString2254()}{Sfera.wyroznikMapowaniaKategorii}{StringTable.TextItem20()}"
                                      : StringTable.CachedString2093());
                            sql = sql + StringTable.CachedString2257() + string.Join(StringTable.StringAt1852(), missing_ids) + StringTable.CachedString2202();
                        }
                    }

                    // sql was reset to null above, so no second query runs when every id on the
                    // page already has a relation.
                    if (!string.IsNullOrEmpty(sql))
                    {
                        List<OrderedDictionary> orders = sqlSrv.Query(sql);

                        result.AddRange(orders.Select(SferaMapper.MapOrderToOrderImportFlag));
                    }
                }
            }

            // Within each page, relation flags come first and then flags for the remaining ids.
            // Pages follow input order.
            return result;
        }

        /// <summary>
        /// Prunes relation rows whose external document no longer exists. For nexo it compares
        /// ExternalId with CDN.DokumentyEcommerce.DE_Id; otherwise it compares ADNId with
        /// CDN.DOKUMNAG.ADN_Id. Each call runs one unbatched DELETE.
        /// </summary>
        public static void DeleteNonExistingOrderRelations(bool is_nexo)
        {
            using (SqlSrv sqlSrv = Sfera.GetSqlSrv())
            {
                if (is_nexo)
                {
                    string sql = @$"DELETE FROM {Sfera.GetDbSchema()}.BRK_TB_OrderRelation 
                                            WHERE ExternalId NOT IN (SELECT DE_Id FROM CDN.DokumentyEcommerce) ";

                    sqlSrv.Execute(sql);
                }
                else
                {
                    string sql = @$"DELETE FROM {Sfera.GetDbSchema()}.BRK_TB_OrderRelation 
                                            WHERE ADNId NOT IN (SELECT ADN_Id FROM CDN.DOKUMNAG) ";

                    sqlSrv.Execute(sql);
                }
            }
        }

        /// <summary>
        /// Removes stored data for the given orders. Each page of up to 200 ids runs two statements
        /// in a fixed order, and both take the optional category-mapping filter.
        /// </summary>
        public static void DeleteExistingOrderRelations(IEnumerable<OrderListItem> orders)
        {
            // An empty input returns before a connection is opened or any statement is built.
            if (!orders.Any())
            {
                return;
            }

            // Same rule as in GetImportedOrderFlags: quoted string ids only when every order is
            // ZM, otherwise each id must parse as long.
            bool all_zm = orders.Where(o => o.type.Equals(OrderTypes.ZM.ToString(), StringComparison.OrdinalIgnoreCase)).Count() == orders.Count();

            const int max_checkable_ids_in_query = 200;
            int pages_count = Helper.GetPagesCount(orders.Count(), max_checkable_ids_in_query);

            using (SqlSrv sqlSrv = Sfera.GetSqlSrv())
            {
                for (int i = 0; i < pages_count; i++)
                {
                    var checkable_ids = orders.Skip(i * max_checkable_ids_in_query).Take(max_checkable_ids_in_query);

                    if (all_zm)
                    {
                        // The first statement appends "value of wyroznikMapowaniaKategorii" after
                        // one fragment when it is set, or a neutral fragment when it is null.
                        var sql = StringTable.CachedString2193() + Sfera.GetDbSchema() + StringTable.CachedString2262() +
                                    string.Join(StringTable.StringAt1837(), checkable_ids.Select(o => o.id?.Replace("'", "''"))) +
                                    StringTable.CachedString2086() + StringTable.CachedString2170() +
                                    (Sfera.wyroznikMapowaniaKategorii == null ? StringTable.CachedString2093() : StringTable.CachedString2092() + Sfera.wyroznikMapowaniaKategorii.ToString());
                        sqlSrv.Execute(sql);

                        // The second statement wraps the filter value in a different fragment pair
                        // and ends with its own closing fragment. Its text differs from the first
                        // only in the pieces taken from the string table.
                        sql = StringTable.CachedString2193() + Sfera.GetDbSchema() + StringTable.CachedString2194() +
                                string.Join(StringTable.StringAt1837(), checkable_ids.Select(o => o.id?.Replace("'", "''"))) +
                                StringTable.CachedString2086() + StringTable.CachedString2263() +
                                (Sfera.wyroznikMapowaniaKategorii.HasValue ? $"{StringTable.CachedString2196()}{Sfera.wyroznikMapowaniaKategorii}{StringTable.TextItem20()}" : StringTable.CachedString2093()) +
                                StringTable.CachedString2179();
                        sqlSrv.Execute(sql);
                    }
                    else
                    {
                        // The numeric ids are joined with the same separator as the quoted ones,
                        // StringAt1837, unlike GetImportedOrderFlags, which uses StringAt1852 for
                        // numbers.
                        var sql = StringTable.CachedString2193() + Sfera.GetDbSchema() + StringTable.CachedString2264() +
                                string.Join(StringTable.StringAt1837(), checkable_ids.Select(o => long.Parse(o.id))) +
                                StringTable.CachedString2086() + StringTable.CachedString2170() +
                                (Sfera.wyroznikMapowaniaKategorii == null ? StringTable.CachedString2093() : StringTable.CachedString2092() + Sfera.wyroznikMapowaniaKategorii.ToString());
                        sqlSrv.Execute(sql);

                        sql = StringTable.CachedString2193() + Sfera.GetDbSchema() + StringTable.CachedString2265() +
                                string.Join(StringTable.StringAt1837(), checkable_ids.Select(o => long.Parse(o.id))) +
                                StringTable.CachedString2086() + StringTable.CachedString2263() +
                                (Sfera.wyroznikMapowaniaKategorii.HasValue ? $"{StringTable.CachedString2196()}{Sfera.wyroznikMapowaniaKategorii}{StringTable.TextItem20()}" : StringTable.CachedString2093()) +
                                StringTable.CachedString2179();
                        sqlSrv.Execute(sql);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Both layouts alias their columns to Id, Name and Symbol, so a single mapper handles
        /// either one. The query runs right away, but the mapping is deferred until the result is
        /// enumerated.
        /// </summary>
        public static IEnumerable<IdNamePair> PobierzWaluty(SqlSrv sqlSrv, bool is_nexo)
        {
            string sql = is_nexo
                ? @"SELECT WAL_TwGIDNumer as Id, WAL_Nazwa as Name,WAL_Symbol as Symbol FROM CDN.WALUTY"
                : @"SELECT wa_walgidnumer as Id, wa_nazwa as Name, WA_ISO_A as Symbol FROM CDN.WALUTY";

            List<OrderedDictionary> tmp = sqlSrv.Query(sql);
            return tmp.Select(SferaMapper.MapOrderedDictionaryToIdNamePair);
        }

        /// <summary>
        /// The list starts with a fixed cash entry with id "0". Outside nexo, two invoice-side
        /// entries ("-1" and "-2") follow, then one entry per FRMPLAT row. Rows from the built-in
        /// or nexo query come last.
        /// </summary>
        public static IEnumerable<IdNamePair> PobierzFormyPlatnosci(SqlSrv sqlSrv, bool is_nexo)
        {
            List<IdNamePair> result = new List<IdNamePair>();

            List<OrderedDictionary> platnosci_wbudowane = new List<OrderedDictionary>();
            List<OrderedDictionary> platnosci_sfery = new List<OrderedDictionary>();

            if (is_nexo == false)
            {
                platnosci_wbudowane = sqlSrv.Query(@"SELECT dt_nazwa as TypName, dt_gidNumer as TypId FROM CDN.DOKTYPNAZWY");
                platnosci_sfery = sqlSrv.Query(@"SELECT FP_NazPelna as Name, FP_Id as Id  FROM [CDN].[FRMPLAT]");
            }
            else
            {
                // The display name is the payment form name with the currency symbol in
                // parentheses. Rows are limited to keys that appear in the grouped subquery, and
                // FP_NexoId 999 is excluded.
                string sql = $"select (FP_Nazwa+' ('+wa_symbol+')') as FP_Nazwa,CDN.FormyPlatnosci.FP_NexoId as FP_Id from CDN.FormyPlatnosci inner join CDN.Waluty on FP_WalutaUID=WA_TwGuid where FP_OwnerType+'_'+cast(FP_WalutaUID as varchar(40))+'_'+ rtrim(cast(FP_NexoId as char(10))) in (select min(FP_OwnerType+'_'+cast(FP_WalutaUID as varchar(40))+'_'+ rtrim(cast(FP_NexoId as char(10))))from CDN.FormyPlatnosci group by FP_OwnerType,FP_WalutaUID,FP_NexoId ) and FP_NexoId<>999";
                platnosci_wbudowane = sqlSrv.Query(sql);
            }

            result.Add(new IdNamePair("0", "GOTÓWKA"));

            if (is_nexo == false)
            {
                result.Add(new IdNamePair("-1", "(lewa strona faktury)"));
                result.Add(new IdNamePair("-2", "(prawa strona faktury)"));

                foreach (OrderedDictionary dict in platnosci_sfery)
                {
                    // The id is a string-table prefix plus FP_Id, which keeps these entries apart
                    // from the numeric built-in ids.
                    result.Add(new IdNamePair($"{StringTable.CachedString2277()}{dict["Id"]}", $"{StringTable.CachedString2279()}{dict["Name"]})"));
                }
            }

            foreach (OrderedDictionary dict in platnosci_wbudowane)
            {
                string symbol_waluty = "";

                if (is_nexo == false)
                {
                    // Outside nexo, only document types 13, 19 and 64 get a currency symbol: PLN,
                    // EUR and USD.
                    if (dict["TypId"].ToString() == "13")
                    {
                        symbol_waluty = "PLN";
                    }

                    if (dict["TypId"].ToString() == "19")
                    {
                        symbol_waluty = "EUR";
                    }

                    if (dict["TypId"].ToString() == "64")
                    {
                        symbol_waluty = "USD";
                    }
                }
                else
                {
                    // For nexo rows, the symbol field is filled from FP_Id, so every row with a
                    // non-null FP_Id passes the length check below.
                    symbol_waluty = $"{dict["FP_Id"]?.ToString() ?? ""}";
                }

                // Rows left with an empty symbol, such as non-nexo types other than 13, 19 and 64,
                // are left out of the result.
                if (symbol_waluty.Length > 0)
                {
                    // The id joins TypId, a separator fragment and a column named by a
                    // string-table key. "ä" is replaced with "a" in the displayed name.
                    result.Add(new IdNamePair($"{dict["TypId"]}{StringTable.CachedString2131()}{dict[StringTable.CachedString2286()]}", $"{symbol_waluty.Replace("ä", "a")} ({dict["FP_Id"]?.ToString().Replace("ä", "a")})"));
                }
            }

            return result;
        }

        /// <summary>
        /// The setting holds a regular expression, and attributes whose id matches it are removed.
        /// With the pattern ^_ an attribute with id "_internal" is dropped. A blank setting leaves
        /// the list unchanged, and an invalid pattern makes the Regex constructor throw.
        /// </summary>
        protected static void UsunPominieteAtrybuty(Product item)
        {
            var atrybutyDoPominiecia = Settings.GetString(StringTable.CachedString2289());
            if (!string.IsNullOrWhiteSpace(atrybutyDoPominiecia))
            {
                var regex = new Regex(atrybutyDoPominiecia);
                item.attributes = item.attributes.Where(p => !regex.IsMatch(p.id)).ToList();
            }
        }

        /// <summary>
        /// Turns key/value text lines into attributes and appends them to item.attributes.
        /// </summary>
        protected void PobierzAtrybutyZLinii(Product item, string[] lines)
        {
            foreach (string line in lines)
            {
                // Split uses each character of the separator setting as a separate delimiter.
                string[] keyValue = line.Trim().Split(Settings.GetString(StringTable.StringAt1905()).ToCharArray());

                string key = keyValue.Length > 0 ? keyValue[0] : "";
                // Everything after the first part is joined back with the whole separator string.
                // With ":", the line "Kolor: red:light" gives key "Kolor" and value " red:light",
                // keeping the leading space.
                string value = keyValue.Length > 1 ? String.Join(Settings.GetString(StringTable.StringAt1905()), keyValue.Skip(1)) : "";

                // Lines with a blank key or a blank value are ignored.
                if (!string.IsNullOrWhiteSpace(key) && !string.IsNullOrWhiteSpace(value))
                {
                    item.attributes.Add(new IdNamePair(key, value));
                }
            }
        }

        /// <summary>
        /// Both branches run the same query apart from the case of the schema name. Mapping is
        /// deferred until enumeration.
        /// </summary>
        public static IEnumerable<IdValuePair> PobierzGrupyTowarow(SqlSrv sqlSrv, bool is_nexo)
        {
            List<OrderedDictionary> grupy;

            if (is_nexo)
            {
                grupy = sqlSrv.Query("SELECT ZEG_Id AS Id, ZEG_Wartosc AS Name FROM CDN.ZestawGrup");
            }
            else
            {
                grupy = sqlSrv.Query("SELECT ZEG_Id AS Id, ZEG_Wartosc AS Name FROM cdn.ZestawGrup");
            }

            return grupy.Select(SferaMapper.MapOrderedDictionaryToIdValuePair);
        }

        /// <summary>
        /// Same pattern as PobierzGrupyTowarow, but reading the feature set table.
        /// </summary>
        public static IEnumerable<IdValuePair> PobierzCechyTowarow(SqlSrv sqlSrv, bool is_nexo)
        {
            List<OrderedDictionary> cechy;

            if (is_nexo)
            {
                cechy = sqlSrv.Query("SELECT ZC_Id AS Id, ZC_Wartosc AS Name FROM CDN.ZestawCech");
            }
            else
            {
                cechy = sqlSrv.Query("SELECT ZC_Id AS Id, ZC_Wartosc AS Name FROM cdn.ZestawCech");
            }

            return cechy.Select(SferaMapper.MapOrderedDictionaryToIdValuePair);
        }

        /// <summary>
        /// trybZamowienZagranicznych decides whether the payment customer (Nabywca) or the shipping
        /// customer (Odbiorca) counts. Any other mode treats every order as domestic.
        /// </summary>
        protected bool CzyZamowienieZagraniczne(Order order)
        {
            switch (trybZamowienZagranicznych)
            {
                case TrybZamowienZagranicznych.Nabywca:
                    return !order.CustomerPayment.IsDomestic();
                case TrybZamowienZagranicznych.Odbiorca:
                    return !order.CustomerShipping.IsDomestic();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps dropdown values 1–8 to order document types; for example, 3 gives ZK_FS_PA. Any
        /// other value throws ArgumentOutOfRangeException.
        /// </summary>
        internal static TypDokumentuZamowienia GetValueById(int wartosc)
        {
            switch (wartosc)
            {
                case 1:
                    return TypDokumentuZamowienia.ZK;
                case 2:
                    return TypDokumentuZamowienia.ZKWaluta;
                case 3:
                    return TypDokumentuZamowienia.ZK_FS_PA;
                case 4:
                    return TypDokumentuZamowienia.ZK_FS_PAWaluta;
                case 5:
                    return TypDokumentuZamowienia.FS_PA;
                case 6:
                    return TypDokumentuZamowienia.WZ;
                case 7:
                    return TypDokumentuZamowienia.ZK_WZ;
                case 8:
                    return TypDokumentuZamowienia.ZK_WZWaluta;
                default:
                    throw new ArgumentOutOfRangeException("Niepoprawna wartość listy rozwijanej." + wartosc.ToString());
            }
        }

        /// <summary>
        /// Turns a template type into a document kind code for the active layout and returns the
        /// matching template names.
        /// </summary>
        public static IEnumerable<string> PobierzWzorceWydrukow(TypyWzorcowWydruku typyWzorcaWydruku, bool is_nexo, SqlSrv sqlSrv)
        {
            if (is_nexo)
            {
                // A type not handled here keeps kind 0. In nexo these types are PAi, PA, FS, WZ
                // and FD.
                int kindOfDocument = 0;
                if (typyWzorcaWydruku == TypyWzorcowWydruku.FS)
                {
                    kindOfDocument = 3000;
                }

                if (typyWzorcaWydruku == TypyWzorcowWydruku.PAi)
                {
                    kindOfDocument = 8500;
                }
                else if (typyWzorcaWydruku == TypyWzorcowWydruku.PA)
                {
                    kindOfDocument = 8400;
                }
                else if (typyWzorcaWydruku == TypyWzorcowWydruku.FS)
                {
                    kindOfDocument = 3000;
                }
                else if (typyWzorcaWydruku == TypyWzorcowWydruku.WZ)
                {
                    kindOfDocument = 13100;
                }
                else if (typyWzorcaWydruku == TypyWzorcowWydruku.FD)
                {
                    kindOfDocument = 2900;
                }

                // The kind value and a string-table fragment complete the filter. Rows are mapped
                // lazily to names.
                return sqlSrv.Query(@$"select pt_nazwa as Name from cdn.WrdPnt where PT_TypDok={kindOfDocument}{StringTable.CachedString2296()}").Select(SferaMapper.MapOrderedDictionaryToIdName);
            }
            else
            {
                // In the non-nexo layout only PAi, FS and WZ get a code; PA and FD stay at 0.
                int kindOfDocument = 0;
                if (typyWzorcaWydruku == TypyWzorcowWydruku.PAi)
                {
                    kindOfDocument = 104;
                }
                else if (typyWzorcaWydruku == TypyWzorcowWydruku.FS)
                {
                    kindOfDocument = 101;
                }
                else if (typyWzorcaWydruku == TypyWzorcowWydruku.WZ)
                {
                    kindOfDocument = 121;
                }

                return sqlSrv.Query(@$"select wzp_nazwa as Name from CDN.WRDZAL where wzp_typzal={kindOfDocument}{StringTable.CachedString2298()}").Select(SferaMapper.MapOrderedDictionaryToIdName);
            }
        }
    }
}
