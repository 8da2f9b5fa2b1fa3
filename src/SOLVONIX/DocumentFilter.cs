/*
 * Holds the document-selection criteria and turns them into text: AsSqlQuery_GT builds a SQL
 * SELECT over the TraNa table, and BuildSqlQueryText describes the same criteria in words with SQL
 * fragments. The ToString overloads and HasAnyCriteria summarize or test the criteria. All of
 * these read the same public properties, so those should be set before any of them is called. The
 * constructor presets one document type, a seven-day age and a limit of 100. Both builders map the
 * type flags to numeric register codes and render the category, warehouse and status lists by
 * converting each pair's id with Convert.ToInt32.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLVONIX
{
    public class DocumentFilter
    {
        /// <summary>
        /// Several types may be combined with |, and each set flag adds its register code to the
        /// query.
        /// </summary>
        public TypyDokumentow typ_dokumentu { set; get; }
        /// <summary>
        /// Only whole days count, because the int cast cuts any fraction. A value of 0.5 days still
        /// passes the &gt; 0 check and yields DATEADD(DAY, 0, GETDATE()).
        /// </summary>
        public TimeSpan? MaxAge { set; get; }
        /// <summary>
        /// Counted by ToString and HasAnyCriteria when above zero; the two builders here do not
        /// read it.
        /// </summary>
        public int? limit { set; get; }
        /// <summary>
        /// If an id cannot be converted, Convert.ToInt32 throws and no query text is returned.
        /// </summary>
        public IEnumerable<IdNamePair> mag_ids { set; get; }
        public IEnumerable<IdNamePair> kategorie { set; get; }
        /// <summary>
        /// Any non-empty value makes both builders throw NotImplementedException, while ToString
        /// and HasAnyCriteria still count it.
        /// </summary>
        public IEnumerable<IdNamePair> flagi { set; get; }
        /// <summary>
        /// Applied only when PurchaseOrder is among the selected types; the short ToString does not
        /// count it.
        /// </summary>
        public IEnumerable<IdNamePair> StatusFilter { set; get; }

        public DocumentFilter()
        {
            typ_dokumentu = TypyDokumentow.PurchaseOrder;
            MaxAge = TimeSpan.FromDays(7);
            limit = 100;
        }

        /// <summary>
        /// The result always starts with SELECT. Each later filter appends an AND clause that
        /// relies on the WHERE opened in one of the two branches below.
        /// </summary>
        public string AsSqlQuery_GT()
        {
            string sql = "";

            // Example: PurchaseOrder | CashReceipt gives [16, 21]; the order follows these checks,
            // not the flag values.
            var doctypes = new List<int>();
            if (typ_dokumentu.HasFlag(TypyDokumentow.PurchaseOrder)) doctypes.Add(16);
            if (typ_dokumentu.HasFlag(TypyDokumentow.Invoice)) doctypes.Add(2);
            if (typ_dokumentu.HasFlag(TypyDokumentow.CashReceipt)) doctypes.Add(21);
            if (typ_dokumentu.HasFlag(TypyDokumentow.ExternalIssue)) doctypes.Add(11);
            if (typ_dokumentu.HasFlag(TypyDokumentow.ExternalReceipt)) doctypes.Add(10);

            // Taken for every value except CashReceipt on its own, including combinations that
            // contain it.
            if (typ_dokumentu != TypyDokumentow.CashReceipt)
            {
                sql += $"SELECT ";
                sql += $"dok.TrN_Id, ";
                sql += $"dok.TrN_RemoteId, ";
                sql += $"dok.TrN_Guid, ";
                sql += $"dok.TrN_DokEd_DokumentNumer, ";
                sql += $"dok.TrN_DokEd_DokumentPelnyNumer, ";
                sql += $"dok.TrN_DokEd_Nazwa, ";
                sql += $"dok.TrN_DokEd_NazwaKontrahenta, ";
                sql += $"dok.TrN_DMg_TypEwidencjiDokumentu, ";
                sql += $"dok.TrN_DMg_RodzajDokumentu, ";
                sql += $"CONVERT(NVARCHAR(10), CONVERT(datetime, SWITCHOFFSET(dok.TRN_DokEd_TerminRealizacji,0)), 121) AS TrN_DokEd_TerminRealizacji, ";
                sql += $"CONVERT(NVARCHAR(10), CONVERT(datetime, SWITCHOFFSET(dok.TRN_DokEd_DataOperacji,0)), 121) AS TrN_DokEd_DataOperacji, ";
                sql += $"dok.TrN_DMg_Operator, ";
                sql += $"dok.TrN_DMg_Operator, ";
                sql += $"dok.TrN_DMg_MagId, ";
                sql += $"dok.TrN_DMg_WartoscNetto, ";
                sql += $"dok.TrN_DMg_WartoscNetto, ";
                sql += $"dok.TrN_DMg_WartoscNetto, ";
                sql += $"dok.TrN_DokSt_StNId, ";
                sql += $"dok.TrN_DMg_KategId ";
                sql += $"FROM ";
                sql += $"TraNa AS dok ";
                sql += $"WHERE (";
                // Code 21 is left out here because cash receipts also need the document-kind
                // condition added below. For PurchaseOrder | CashReceipt this gives IN (16),
                // followed by the OR.
                sql += $"dok.TrN_DMg_TypEwidencjiDokumentu IN ({string.Join(", ", doctypes.Where(d => d != 21))}) ";

                // The surrounding parentheses keep this OR inside the type condition, so the AND
                // filters appended later apply to both alternatives.
                if (typ_dokumentu.HasFlag(TypyDokumentow.CashReceipt))
                    sql += $"OR dok.TRN_DMg_TypEwidencjiDokumentu = 21 AND dok.TRN_DMg_RodzajDokumentu = 13 ";

                sql += $") ";
            }
            else
            {
                // Cash receipts alone: the documents come from the IN subquery, under the same
                // alias dok that the "AND dok." filters below use.
                sql += $"SELECT dok.* FROM TraNa AS dok WHERE dok.TrN_Id IN (SELECT TrN_Id AS Id FROM TraNa WHERE TrN_DMg_TypEwidencjiDokumentu = 21 AND TrN_DMg_RodzajDokumentu = 13) ";
            }

            // Example: the default 7 days gives DATEADD(DAY, -7, GETDATE()), so only documents
            // whose operation date falls within the last seven days pass.
            if ((MaxAge?.TotalDays ?? 0) > 0)
            {
                sql += $"AND dok.TRN_DokEd_DataOperacji >= DATEADD(DAY, {-1 * (int)MaxAge.Value.TotalDays}, GETDATE()) ";
            }

            if (kategorie?.Any() ?? false)
            {
                // Example: category ids "3" and "5" give IN (3, 5).
                sql += $"AND dok.TRN_DMg_KategId IN ({string.Join(", ", kategorie.Select(k => Convert.ToInt32(k.id)))}) ";
            }

            if (flagi?.Any() ?? false)
            {
                throw new NotImplementedException("filtrowanie flag nie jest zaimplementowane w tej wersji!");
            }

            if (mag_ids?.Any() ?? false)
            {
                sql += $"AND TrN_DMg_MagId IN ({string.Join(", ", mag_ids.Select(m => Convert.ToInt32(m.id)))}) ";
            }

            if ((StatusFilter?.Any() ?? false) && typ_dokumentu.HasFlag(TypyDokumentow.PurchaseOrder))
            {
                sql += $"AND dok.TrN_DokSt_StNId IN ({string.Join(", ", StatusFilter.Select(s => Convert.ToInt32(s.id)))}) ";
            }


            return sql;
        }

        /// <summary>
        /// With short_format the text is the type plus a count of active criteria. The defaults and
        /// one warehouse count as 1 + 1 + 1, giving a "+3" suffix. Otherwise it falls back to the
        /// full ToString.
        /// </summary>
        public string ToString(bool short_format)
        {
            if (short_format)
            {
                string str = $"Dok.: {typ_dokumentu:g}";
                int counter = 0;
                if ((MaxAge?.TotalDays ?? 0) > 0)
                {
                    counter++;
                }
                // A null limit makes this comparison false, so it adds nothing.
                if (limit > 0)
                {
                    counter++;
                }
                // Items are counted, not lists, so two warehouses add 2.
                counter += mag_ids?.Count() ?? 0;
                counter += kategorie?.Count() ?? 0;
                counter += flagi?.Count() ?? 0;

                if (counter > 0)
                {
                    str += $", +{counter}";
                }
                return str;
            }
            else
            {
                return ToString();
            }
        }

        /// <summary>
        /// Joins each active criterion with "; "; the lists appear through each pair's own
        /// ToString.
        /// </summary>
        public override string ToString()
        {
            var filters = new List<string>();
            filters.Add($"Dok.: {typ_dokumentu:g}");
            if ((MaxAge?.TotalDays ?? 0) > 0)
            {
                filters.Add($"≤ {(int)MaxAge.Value.TotalDays} dni");
            }
            if (limit > 0)
            {
                filters.Add($"limit {limit}");
            }
            if (mag_ids?.Any() ?? false)
            {
                filters.Add($"mag: {string.Join(", ", mag_ids)}");
            }
            if (kategorie?.Any() ?? false)
            {
                filters.Add($"kat: {string.Join(", ", kategorie)}");
            }
            if (flagi?.Any() ?? false)
            {
                filters.Add($"flaga: {string.Join(", ", flagi)}");
            }
            if (StatusFilter?.Any() ?? false)
            {
                filters.Add($"status: {string.Join(", ", StatusFilter)}");
            }

            return string.Join("; ", filters);
        }

        /// <summary>
        /// With the constructor defaults this is already true because of the age and the limit. It
        /// returns false only when both are cleared and all four lists are null or empty.
        /// </summary>
        internal bool HasAnyCriteria()
        {
            int counter = 0;
            if ((MaxAge?.TotalDays ?? 0) > 0)
            {
                counter++;
            }
            if (limit > 0)
            {
                counter++;
            }
            counter += mag_ids?.Count() ?? 0;
            counter += kategorie?.Count() ?? 0;
            counter += flagi?.Count() ?? 0;
            counter += StatusFilter?.Count() ?? 0;

            return counter > 0;
        }

        /// <summary>
        /// The result is a string returned as object. Unlike AsSqlQuery_GT, code 21 stays in the
        /// type list and no WHERE clause is built; the flag filter throws here as well.
        /// </summary>
        internal object BuildSqlQueryText()
        {
            string sql = "";

            var doctypes = new List<string>();
            if (typ_dokumentu.HasFlag(TypyDokumentow.PurchaseOrder)) doctypes.Add("16");
            if (typ_dokumentu.HasFlag(TypyDokumentow.Invoice)) doctypes.Add("2");
            if (typ_dokumentu.HasFlag(TypyDokumentow.CashReceipt)) doctypes.Add("21");
            if (typ_dokumentu.HasFlag(TypyDokumentow.ExternalIssue)) doctypes.Add("11");
            if (typ_dokumentu.HasFlag(TypyDokumentow.ExternalReceipt)) doctypes.Add("10");

            sql += $"Rodzaje dokumentów jakie ma wczytywać: {string.Join(", ", doctypes.Select(SqlSrv.Escape))} ";

            if ((MaxAge?.TotalDays ?? 0) > 0)
            {
                sql += $"Wczytywać tylko dokumenty od: DATEADD(DAY, {-1 * (int)MaxAge.Value.TotalDays}, GETDATE()) ";
            }

            if (kategorie?.Any() ?? false)
            {
                sql += $"Wczytywać tylko dokumenty z kategorii(i): ({string.Join(", ", kategorie.Select(k => Convert.ToInt32(k.id)))}) ";
            }

            if (flagi?.Any() ?? false)
            {
                throw new NotImplementedException("filtrowanie flag nie jest zaimplementowane w tej wersji!");
            }

            if (mag_ids?.Any() ?? false)
            {
                sql += $"Wczytywać tylko dokumenty z magazynu(ów): ({string.Join(", ", mag_ids.Select(m => Convert.ToInt32(m.id)))}) ";
            }

            // As in the query, statuses are listed only when PurchaseOrder is selected.
            if ((StatusFilter?.Any() ?? false) && typ_dokumentu.HasFlag(TypyDokumentow.PurchaseOrder))
            {
                sql += $"Wczytywać tylko zamówienia ze statusem: ({string.Join(", ", StatusFilter.Select(s => Convert.ToInt32(s.id)))}) ";
            }

            return sql;
        }

        /// <summary>
        /// The names of the cancelled-document statuses (hidden like the program's texts).
        /// </summary>
        public static class StatusDocument
        {
            /// <summary>
            /// DecodeAndCache is called only when the cache entry is null; otherwise the cached
            /// text is returned.
            /// </summary>
            public static string AnulowanyObcy => App.Resources2.StringTable.Cache[9496] ?? App.Resources2.StringTable.DecodeAndCache(9496, 0, 0);
            public static string AnulowanyWlasny => App.Resources2.StringTable.Cache[9497] ?? App.Resources2.StringTable.DecodeAndCache(9497, 0, 0);
        }

        /// <summary>
        /// The values are powers of two, so types combine as flags for HasFlag; None is no type.
        /// </summary>
        public enum TypyDokumentow
        {
            None = 0,
            PurchaseOrder = 1,
            Invoice = 2,
            CashReceipt = 4,
            ExternalIssue = 8,
            ExternalReceipt = 16
        }
    }
}
