/*
 * Builds and runs SQL Server queries through sqlSrv to produce a product list and several lookup
 * lists of IdNamePair values: warehouses, document groups, a fixed set of document statuses, and
 * services. PobierzListeTowarow builds two SQL fragments from the ProductFilter and from settings.
 * One is a WHERE tail; the other is a prefilter text placed after the PNA join. It runs a single
 * query and then drops more rows in memory. The lookup methods each run one query ordered by id
 * and map every row.
 */
using Broker.BrokerTypes;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// With a null filter, no filter conditions are added, so only the prefilter setting and
        /// the archival setting narrow the result.
        /// </summary>
        public override List<ProductListItem> PobierzListeTowarow(ProductFilter productFilter = null)
        {
            List<ProductListItem> items = new List<ProductListItem>();
            List<OrderedDictionary> rows = new List<OrderedDictionary>();

            // filtr
            string filter = "";
            // The prefilter text is placed between the join and WHERE, so it must hold join
            // clauses; the stock condition below is appended onto it.
            string prefilter = Settings.GetString(Settings.SFERA_INNER_PREFILTER);

            List<int> magazyny = new List<int>();

            // Filter conditions are added only when the filter reports that it holds some
            // criterion; otherwise filter stays empty and prefilter keeps its configured value.
            if (productFilter?.Any() ?? false)
            {
                // Each id goes through Convert.ToInt32 before being joined into the IN list, so a
                // non-numeric id throws before any query runs. A product passes when it has at
                // least one row in ProduktGrupa2 with one of those groups.
                if (productFilter.groups?.Any() ?? false)
                    filter += " AND (select count(DG.id) from dbo.ProduktGrupa2 DG where DG.idProduktu=dbo.Produkt.id AND DG.idGrupy IN(" + string.Join(",", productFilter.groups.Select(x => Convert.ToInt32(x.id))) + ")) > 0";

                if (productFilter.features?.Any() ?? false)
                    filter += " AND (select count(DC.id) from dbo.ProduktParametr DC where DC.idProduktu=dbo.Produkt.id  AND DC.idParametru IN(" + string.Join(",", productFilter.features.Select(x => Convert.ToInt32(x.id))) + ")) > 0";

                // The PNA columns come from the ProduktNaImportExport join in the main SELECT, so
                // these three flags test that table's row for the product.
                if (productFilter.SklepInternetowy != null)
                    filter += " AND PNA.sklep=" + (productFilter.SklepInternetowy.Value ? "1" : "0");

                if (productFilter.SerwisAukcyjny != null)
                    filter += " AND PNA.aukcja=" + (productFilter.SerwisAukcyjny.Value ? "1" : "0");

                if (productFilter.SprzedazMobilna != null)
                    filter += " AND PNA.LM=" + (productFilter.SprzedazMobilna.Value ? "1" : "0");

                if (productFilter.StanMagazynowy != null)
                {
                    // The warehouse set always starts with the configured Sfera stock, so the IN
                    // list below is never empty. Mapped stocks are added only when stock mapping
                    // is enabled and mapping items exist.
                    magazyny.Add(Settings.GetPrefixValueInt(Settings.SFERA_STOCK));

                    if (Settings.GetBool(Settings.STOCK_MAPPING) && stockMapping?.Items != null)
                    {
                        magazyny.AddRange(stockMapping?.Items?.SelectMany(x => x.stocks.Select(s => Convert.ToInt32(s.id))));
                    }

                    // Duplicates are removed. For example, a configured stock of 1 and mapped
                    // stocks 1 and 3 give "1,3".
                    magazyny = magazyny?.Distinct()?.ToList();

                    if (magazyny?.Any() ?? false)
                    {
                        // The stock condition is appended to the prefilter, not to the WHERE
                        // clause; it is joined with AND unless the prefilter already ends open.
                        string prefilterTail = prefilter.TrimEnd();
                        // If the prefilter is empty or ends with "(", AND, OR or ON, the condition
                        // is appended bare. Otherwise " AND " is put in front. For example, "LEFT
                        // JOIN X ON X.a=1" becomes "LEFT JOIN X ON X.a=1 AND (ST.mag IN (1,3))".
                        // The ST alias has to come from the prefilter, because the SELECT itself
                        // joins only PNA.
                        bool prefilterOpen = prefilterTail.Length == 0
                            || prefilterTail.EndsWith("(")
                            || prefilterTail.EndsWith(" AND", StringComparison.OrdinalIgnoreCase)
                            || prefilterTail.EndsWith(" OR", StringComparison.OrdinalIgnoreCase)
                            || prefilterTail.EndsWith(" ON", StringComparison.OrdinalIgnoreCase);
                        prefilter += (prefilterOpen ? "" : " AND ") + $@"(ST.mag IN ({String.Join(",", magazyny)}))";
                    }

                    // With ignore-zeros on, in stock means sum_ilosc >= 1 and out of stock means =
                    // 0. Otherwise the split is >= 0 versus < 0.
                    if (Settings.GetBool(Settings.STOCK_SET_IGNORE_ZEROS))
                        filter += " AND (ST.sum_ilosc" + (productFilter.StanMagazynowy.Value ? ">=1" : "=0") + ")\r\n";
                    else
                        filter += " AND (ST.sum_ilosc" + (productFilter.StanMagazynowy.Value ? ">=0" : "<0") + ")\r\n";
                }
            }


            // The configured column name is inserted directly into the SQL as the symbol column
            // and as the sort key. The empty-symbol placeholder switches it to the default column.
            string innerField = Settings.GetString(Settings.SFERA_INNER_SYMBOL);
            if (innerField == Settings.DB_SYMBOL_EMPTY)
            {
                innerField = Settings.SFERA_INNER_SYMBOL_DEFAULT;
            }

            // When the archival setting is on, only rows with cstatus=0 are returned. Rows come
            // back sorted by the chosen symbol column.
            string sql = $@"
                SELECT dbo.Produkt.id,dbo.Produkt.{innerField} as symbol,dbo.Produkt.nazwa as name,CAST(dbo.Produkt.rodzaj AS VARCHAR(50)) as pack,dbo.Produkt.{ChangesTrackerSuffix} as changes_mask
                from dbo.Produkt
                INNER JOIN ProduktNaImportExport PNA ON PNA.idProduktu=Produkt.id

                {prefilter}

                WHERE 1=1
                {filter}

                {(Settings.GetBool(Settings.SFERA_SEARCH_ARCHIVAL_PRODUCTS) ? "AND dbo.Produkt.cstatus=0" : "")}

                order by dbo.Produkt.{innerField} asc
            ";


            rows = sqlSrv.Query(sql);


            foreach (var row in rows)
            {
                // Rows with a null or blank symbol are skipped before any conversion, so they
                // never reach the result.
                if (Helper.IsNull(row["symbol"]) || String.IsNullOrWhiteSpace(row["symbol"].ToString()))
                {
                    continue;
                }

                // The pack column is rodzaj cast to text, so is_pack is true only when it reads
                // exactly "4".
                ProductListItem item = new ProductListItem()
                {
                    id = Convert.ToInt32(row["id"]),
                    symbol = row["symbol"].ToString(),
                    name = row["name"].ToString(),
                    is_pack = row["pack"].ToString() == "4",
                    changes_mask = Convert.ToInt64(row["changes_mask"])
                };

#pragma warning disable IDE0019 // Użyj dopasowania wzorca
                if (productFilter != null && productFilter.Nowe != null)
                {
                    // The Nowe filter runs in memory on bit 262144 of changes_mask. For example, a
                    // mask of 262145 passes when Nowe is true, and a mask of 1 passes only when
                    // Nowe is false.
                    if ((item.changes_mask & 262144L) > 0 != productFilter.Nowe)
                    {
                        continue;
                    }
                }
#pragma warning restore IDE0019 // Użyj dopasowania wzorca

                if (Settings.GetBool(Settings.SOXT_CLEAR_PRODUCT_NAME))
                {
                    // When the setting is on and name_1 is non-blank, it replaces the name.
                    // "&#39;" is removed, "&quot;" becomes a double quote, and the result is
                    // trimmed.
                    if (!Helper.IsNull(row["name_1"]) && !String.IsNullOrWhiteSpace(row["name_1"].ToString()))
                    {
                        item.name = row["name_1"].ToString().Replace("&#39;", "").Replace("&quot;", "\"").Trim();
                    }
                }

                if (Settings.GetBool(Settings.SOXT_PRIMARY_MODEL_DETECT))
                {
                    // A missing or null model becomes "", and the item counts as a variant only
                    // when the model text is non-empty.
                    item.model = row["model"]?.ToString() ?? "";
                    item.is_variant = !String.IsNullOrEmpty(item.model);
                }

                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// Warehouses are ordered by id. The setting chooses whether the name is the warehouse
        /// symbol or its full name.
        /// </summary>
        public override List<IdNamePair> PobierzMagazyny()
        {
            List<IdNamePair> warehouses = new List<IdNamePair>();
            List<OrderedDictionary> rows = sqlSrv.Query($@"SELECT Magazyn.id,Magazyn.nazwa,Magazyn.symbol FROM dbo.Magazyn ORDER BY Magazyn.id ASC");

            foreach (var row in rows)
            {
                warehouses.Add(new IdNamePair()
                {
                    id = row["id"].ToString(),
                    name = Settings.GetBool(Settings.SFERA_STOCK_NAME_ID_PAIR) ? row["symbol"].ToString() : row["nazwa"].ToString()
                });
            }

            return warehouses;
        }

        /// <summary>
        /// Document groups come straight from DokGrupa, ordered by id, with the id turned into a
        /// string.
        /// </summary>
        public override List<IdNamePair> PobierzKategorieDokumentow()
        {
            List<IdNamePair> categories = new List<IdNamePair>();
            List<OrderedDictionary> rows = sqlSrv.Query($@"SELECT DokGrupa.id,DokGrupa.nazwa FROM dbo.DokGrupa ORDER BY DokGrupa.id ASC");

            foreach (var row in rows)
            {
                categories.Add(new IdNamePair()
                {
                    id = row["id"].ToString(),
                    name = row["nazwa"].ToString()
                });
            }

            return categories;
        }

        /// <summary>
        /// No query runs here: the five statuses are fixed, with their numeric codes written as
        /// strings.
        /// </summary>
        public override List<IdNamePair> PobierzStatusyDokumentow()
        {
            return new List<IdNamePair>()
            {
                new IdNamePair() { id=$"{2}", name="Skompletowane"},
                new IdNamePair() { id=$"{5}", name="Zaakceptowane"},
                new IdNamePair() { id=$"{6}", name="Do wystawienia faktury"},
                new IdNamePair() { id=$"{7}", name="Zablokowane"},
                new IdNamePair() { id=$"{8}", name="Na wniosek"},
            };
        }

        /// <summary>
        /// Reads the configured symbol column of one producer. The database name is fully
        /// qualified, and the int parameter puts only digits into the SQL.
        /// </summary>
        private string GetValueById(int idProducenta)
        {
            string innerField = Settings.GetString(Settings.SFERA_INNER_SYMBOL);

            if (innerField == Settings.DB_SYMBOL_EMPTY)
            {
                innerField = Settings.SFERA_INNER_SYMBOL_DEFAULT;
            }

            return sqlSrv.GetValue($@"SELECT {innerField} FROM [SferaGt].[dbo].[Producent] WHERE id = {idProducenta}");
        }

        /// <summary>
        /// Null or empty field names fall back to the service default field, and the placeholder
        /// falls back to the inner symbol default. The query runs right away, but the Where and
        /// Select are lazy, so Convert.ToInt32 runs when the caller enumerates and throws then on a
        /// non-numeric symbol. Only symbols above zero are kept. Symbol 12 with name "Montaż" gives
        /// the name "12 Montaż".
        /// </summary>
        public static IEnumerable<IdNamePair> PobierzUslugi(SqlSrv sqlSrv, string pole_symbol)
        {
            if (string.IsNullOrEmpty(pole_symbol))
            {
                pole_symbol = Settings.SFERA_SERVICE_ID_FIELD_DEFAULT;
            }
            else if (pole_symbol == Settings.DB_SYMBOL_EMPTY)
            {
                pole_symbol = Settings.SFERA_INNER_SYMBOL_DEFAULT;
            }

            List<OrderedDictionary> rows = sqlSrv.Query(String.Format(@"SELECT Usluga.id,Usluga.nazwa,Usluga.{0} symbol FROM dbo.Usluga ORDER BY Usluga.id ASC", pole_symbol));

            return rows.Where(x => Convert.ToInt32(x["symbol"]) > 0).Select(x => new IdNamePair()
            {
                id = x["id"].ToString(),
                name = x["symbol"] + " " + x["nazwa"].ToString(),
            });
        }
    }
}
