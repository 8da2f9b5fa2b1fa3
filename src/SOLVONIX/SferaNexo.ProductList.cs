/*
 * Builds the product list for synchronisation by assembling SQL text from settings and an optional
 * ProductFilter, running it through sqlSrv and mapping each returned row to a ProductListItem.
 * Filter clauses are collected in whereSql first and appended to one of two base queries, chosen
 * by how the model value is configured. Some filtering (Nowe, variant marking) happens in memory
 * after the query. The file also finds a contractor by full signature and reads a single product
 * by routing its id through PobierzTowary.
 */
using System.Collections.Specialized;
using Broker.BrokerTypes;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Mox.ObiektyBiznesowe;
using LorbeTor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Linq.Expressions;
using NexoDllImport;
using SubSync2.BLL;
using Exception = System.Exception;
using w = WpfWrapper.Wrappers.WpfWrapper;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        public IPodmiot ZnajdzKonahenta_Dropshipping(IPodmioty podmioty, string symbol)
        {
            // Reads every contractor's data and takes the first whose PelnaSygnatura equals symbol
            // exactly, so duplicate signatures resolve to whichever comes first; the line below
            // turns a null result into an ArgumentException.
            var kontrahent = podmioty.Znajdz(podmioty.Dane.Wszystkie().Where(p => p.Sygnatura.PelnaSygnatura == symbol).FirstOrDefault());
            if (kontrahent == null) throw new System.ArgumentException($"Nie odnaleziono w bazie Sfera kontrahenta o kodzie: '{symbol}'");

            return kontrahent;
        }
        public override List<ProductListItem> PobierzListeTowarow(ProductFilter productFilter = null)
        {
            List<ProductListItem> output = new List<ProductListItem>();
            List<OrderedDictionary> products;
            // This value is placed verbatim inside an IN (...) list, so it must be a
            // comma-separated list of numeric balance ids with at least one entry.
            string magazyny_defaultIDs = Settings.GetString(SettingKeys.STR_MAGAZYNY_DEFAULT_ID);
            // Every clause added below begins with " AND ", so the clauses can be appended in any
            // order after the base WHERE condition.
            string whereSql = string.Empty;
            // A null filter, or one whose Any() is false, adds no clauses at all.
            if (productFilter?.Any() ?? false)
            {
                // The ids are joined as numbers; for example, groups 3 and 7 give " AND
                // [TSIGroups].[Id] IN(3, 7)".
                if (productFilter.groups?.Any() ?? false)
                    whereSql += " AND [TSIGroups].[Id] IN(" + string.Join(", ", productFilter.groups.Select(a => a.id)) + ")";
                if (productFilter.features?.Any() ?? false)
                    whereSql += $" AND [TSIVariantFeatures].Id IN (" + string.Join(", ", productFilter.features.Select(f => f.id)) + ")";

                // These flags are tri-state: null adds no condition, while true and false compare
                // the column with 1 and 0.
                if (productFilter.SklepInternetowy.HasValue)
                    whereSql += " AND [Kontrahenci].[Sklep_internet] = " + (productFilter.SklepInternetowy.Value ? "1" : "0");

                if (productFilter.SerwisAukcyjny.HasValue)
                    whereSql += " AND [Kontrahenci].[Serwis_aukcyjny] = " + (productFilter.SerwisAukcyjny.Value ? "1" : "0");

                if (productFilter.SprzedazMobilna.HasValue)
                    whereSql += " AND [Kontrahenci].[Sprzedaz_mobilna] = " + (productFilter.SprzedazMobilna.Value ? "1" : "0");

                // StanMagazynowy true keeps products whose stock is above zero, and false keeps
                // those at or below zero. Product summing is checked before multi-warehouse mode,
                // so it wins when both settings are on.
                if (productFilter.StanMagazynowy != null)
                {
                    if (Settings.GetBool(SettingKeys.BOOL_MAGAZYNY_SUMOWANIE_PRODUKTOW))
                    {
                        // With product summing on, the filter reads this product's balance row whose
                        // symbol is '9999'. Any stock above zero counts as in stock.
                        whereSql += " AND (select mag_stan.si from MagazynSaldo mag_stan where mag_stan.symbol='9999' and mag_stan.TowarId = [Towary].[TowId]) " + (productFilter.StanMagazynowy.Value ? ">" : "<=") + "0";
                    }
                    else if (Settings.GetBool(SettingKeys.BOOL_MAGAZYNY_WIELOMAGAZYNOWOSC))
                    {
                        // In multi-warehouse mode, stock is summed over all balance rows of the
                        // product. For example, rows of 2 and -2 give 0, which counts as out of
                        // stock.
                        whereSql += " AND (select SUM(mag_stan.si) from MagazynSaldo mag_stan" +
                                    " where mag_stan.TowarId = [Towary].[TowId] ) " + (productFilter.StanMagazynowy.Value ? ">" : "<=") + "0";
                    }
                    else
                    {
                        // Otherwise a single balance row is compared, taken without any ordering.
                        whereSql += " AND (select top 1 mag_stan.si from MagazynSaldo mag_stan " +
                                    " where mag_stan.TowarId = [Towary].[TowId] ) " + (productFilter.StanMagazynowy.Value ? ">" : "<=") + "0";
                    }
                }
            }

            string sqlProductsQuery = string.Empty;
            // With this exact setting text, the model comes from a feature value joined from
            // RelacjeTMCechy for feature id INT_ARTYKUL_CECHA. Any other text is treated as a
            // column name.
            if (Settings.GetPrefixValue(SettingKeys.STR_ARTYKUL_CECHA) == "Grupa/Kategoria(zakl. kataolog, kategoria)")
            {
                // Only products that have a balance row among the default ids and whose Rodzaj is
                // in the configured list are returned. The changes-mask column name is completed
                // with ChangesTrackerSuffix.
                sqlProductsQuery = string.Concat(
                    "select [Towary].[TowId] id_towar, [Towary].[katalog] katalog, [Towary].[nazwa] nazwa, Towary.Zestaw, [RelacjeTMCechy].try_Cecha model, [Towary].[Adv_changes_mask",
                    Sfera.ChangesTrackerSuffix,
                    "] where_mask from dbo.Towary",
                    $" LEFT JOIN dbo.RelacjeTMCechy on RelacjeTMCechy.try_TowId = Towary.TowId and RelacjeTMCechy.try_CechaId = {Settings.GetPrefixValueInt(SettingKeys.INT_ARTYKUL_CECHA)} ",
                    " where [Towary].[TowId] in (select mag.TowarId from MagazynSaldo mag where mag.MagazynSaldoId in (",
                    magazyny_defaultIDs,
                    ")) and [Towary].[Rodzaj] in (",
                    Settings.GetString(SettingKeys.STR_TOWARY_RODZAJE),
                    ")",
                    Settings.GetBool(SettingKeys.BOOL_TOWARY_TYLKO_AKTYWNE) ? " and [Towary].[Aktywny] = 1" : string.Empty,
                    " ",
                    whereSql,
                    ";");
            }
            else
            {
                // Setting values that start with "Adv_" are read from Towary_Atrybut, which is
                // joined only in that case.
                string modelColumn = "[Towary].[" + Settings.GetPrefixValue(SettingKeys.STR_ARTYKUL_CECHA) + "]";
                if (Settings.GetPrefixValue(SettingKeys.STR_ARTYKUL_CECHA).StartsWith("Adv_"))
                    modelColumn = "[Towary_Atrybut].[" + Settings.GetPrefixValue(SettingKeys.STR_ARTYKUL_CECHA) + "]";

                sqlProductsQuery = string.Concat(
                    "select [Towary].[TowId] id_towar, [Towary].[katalog] katalog, [Towary].[nazwa] nazwa, Towary.Zestaw, ",
                    modelColumn,
                    " model",
                    $", (select top 1 RelacjeTMCechy.try_Cecha from dbo.RelacjeTMCechy where RelacjeTMCechy.try_TowId = Towary.TowId and RelacjeTMCechy.try_CechaId = {Settings.GetPrefixValueInt(SettingKeys.INT_ARTYKUL_CECHA)}) cecha",
                    ", [Towary].[Adv_changes_mask",
                    Sfera.ChangesTrackerSuffix,
                    "] where_mask from dbo.Towary",
                    Settings.GetPrefixValue(SettingKeys.STR_ARTYKUL_CECHA).StartsWith("Adv_") ? " left join dbo.Towary_Atrybut on Towary_Atrybut.TowId = Towary.TowId" : string.Empty,
                    " where [Towary].[TowId] in (select mag.TowarId from MagazynSaldo mag where mag.MagazynSaldoId in (",
                    magazyny_defaultIDs,
                    ")) and [Towary].[Rodzaj] in (",
                    Settings.GetString(SettingKeys.STR_TOWARY_RODZAJE),
                    ")",
                    Settings.GetBool(SettingKeys.BOOL_TOWARY_TYLKO_AKTYWNE) ? " and [Towary].[Aktywny] = 1" : string.Empty,
                    " ",
                    whereSql,
                    " order by ",
                    modelColumn,
                    ";");
            }

            // Each row comes back as an OrderedDictionary keyed by the column aliases used above.
            products = sqlSrv.Query(sqlProductsQuery);
            foreach (OrderedDictionary item in products)
            {
                // Rows with no catalogue symbol, or with only whitespace, never reach the output.
                if (Helper.IsNull(item["katalog"]) || string.IsNullOrWhiteSpace(item["katalog"].ToString())
                ) continue;

                ProductListItem row = new ProductListItem
                {
                    id = Convert.ToInt32(item["id_towar"]),
                    symbol = Helper.Coalesce(item["katalog"], null).ToString(),
                    name = Helper.Coalesce(item["nazwa"], null).ToString(),
                    is_pack = Helper.Coalesce(item["Zestaw"], null).ToString() == "1",
                    changes_mask = Convert.ToInt64(Helper.Coalesce(item["where_mask"] ?? 0, null))
                };
                // When Nowe is set, a row is kept only if the presence of mask bit 262144 matches
                // it. For example, mask 262145 with Nowe true is kept, and mask 1 is dropped.
                if (productFilter?.Nowe != null && (row.changes_mask & 262144L) > 0 != productFilter.Nowe)
                    continue;

                // The model is read only when variant handling is on; a non-empty model marks the
                // row as a variant, and otherwise both fields keep their defaults.
                if (Settings.GetBool(SettingKeys.BOOL_KAT_OBSLUGA_WARIANTOW_TOWARU))
                {
                    row.model = Helper.Coalesce(item["model"], string.Empty).ToString();
                    row.is_variant = !string.IsNullOrEmpty(row.model);
                }
                output.Add(row);

            }

            return output;
        }

        /// <summary>
        /// Wraps the id in a one-element list and returns element 0 of the PobierzTowary result, so
        /// that call must yield at least one product for this id.
        /// </summary>
        public override Product PobierzTowar(long twId, int[] magId, ZakresSynchronizacji zakres)
        {
            List<long> twrIds = new List<long>();
            twrIds.Add(twId);
            return this.PobierzTowary(twrIds, magId, zakres)[0];
        }

    }
}
