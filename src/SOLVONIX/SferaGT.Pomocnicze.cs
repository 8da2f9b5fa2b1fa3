using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using App.Resources2;
using Broker.BrokerTypes;
using InsERT;

namespace SOLVONIX
{
    // Helpers shared by SferaGT's files: the after-realisation hook, saving before the fiscal
    // print, kit assembly, a document party's address and the change-tracker trigger SQL.
    public partial class SferaGT
    {
        /// <summary>
        /// The hook after a realisation, the pair of OnBeforeZrealizujZamowienie: it runs whether
        /// the realisation went through or stopped.
        /// </summary>
        private void PoZrealizowaniuZamowienia(long dokId, Lazy<Order> order)
        {
            if (!RtExtensions.MethodExists("PoZrealizowaniuZamowienia"))
                return;

            dynamic appData = new ExpandoObject();
            appData.dokId = dokId;
            appData.orderInfo = order;
            appData.subiekt = this.Subiekt;
            appData.sfera = this;
            RtExtensions.Invoke("PoZrealizowaniuZamowienia", (object)appData);
        }

        /// <summary>
        /// Saves the realising document again once its fiscal print is done, and closes it.
        /// </summary>
        private void ZapiszPrzedFiskalizujIZamknij(int dokId)
        {
            SuDokument dokument = Subiekt.Value.SuDokumentyManager.WczytajDokument(dokId);
            try
            {
                dokument.Zapisz();
            }
            finally
            {
                dokument.Zamknij();
                ReleaseComObject(dokument);
            }
        }

        /// <summary>
        /// How many kits must be assembled in the warehouse for the document: what it takes beyond
        /// the kits in stock, plus what the branch is to be stocked with.
        /// </summary>
        private decimal MontujKomplet(int towId, decimal ilosc, int magazynId, DateTime data, decimal doObsady)
        {
            decimal naStanie = sqlSrv.GetValue<decimal>("SELECT st_Stan FROM tw_Stan WHERE st_TowId = @towId AND st_MagId = @magazynId", new SqlParameter("@towId", towId), new SqlParameter("@magazynId", magazynId));
            decimal doZmontowania = Math.Max(ilosc - Math.Max(naStanie, 0m), 0m) + doObsady;
            EventLog.Write($"Montaż kompletu {towId} na {data:yyyy-MM-dd}: potrzeba {ilosc}, na stanie {naStanie}, do obsady {doObsady}", EventLog.EventType.Information);
            return doZmontowania;
        }

        /// <summary>
        /// Books the assembled kits as an internal issue (RW) of the kit on the given date.
        /// </summary>
        private void MontujKompletJakoRw(int towId, decimal ilosc, DateTime data)
        {
            SuDokument rw = Subiekt.Value.SuDokumentyManager.DodajRW();
            try
            {
                rw.DataWystawienia = data;
                rw.DataMagazynowa = data;
                SuPozycja pozycja = rw.Pozycje.Dodaj(towId);
                pozycja.IloscJm = ilosc;
                SaveDocument(rw);
            }
            finally
            {
                rw.Zamknij();
                ReleaseComObject(rw);
            }
        }

        /// <summary>
        /// A party of a document (payer or recipient) from its address record.
        /// </summary>
        private Customer GetCustomerDetails(int adresId, int obiektId)
        {
            OrderedDictionary row = sqlSrv.GetRow(@"SELECT adr_Symbol, adr_Nazwa, adr_NazwaPelna, adr_Ulica, adr_NrDomu, adr_NrLokalu, adr_Kod, adr_Miejscowosc, adr_NIP, adr_Telefon, kh_EMail, pa_KodPanstwaUE
FROM adr__Ewid
     LEFT JOIN kh__Kontrahent ON kh_Id = adr_IdObiektu
     LEFT JOIN sl_Panstwo ON pa_Id = adr_IdPanstwo
WHERE adr_Id = @adresId AND adr_IdObiektu = @obiektId", true, new SqlParameter("@adresId", adresId), new SqlParameter("@obiektId", obiektId));
            if (row == null)
                return new Customer();

            return new Customer
            {
                id = obiektId.ToString(),
                symbol = SqlSrv.Coalesce<string>(row["adr_Symbol"], null),
                name = SqlSrv.Coalesce<string>(row["adr_NazwaPelna"], null) ?? SqlSrv.Coalesce<string>(row["adr_Nazwa"], null),
                address = SqlSrv.Coalesce<string>(row["adr_Ulica"], null),
                building_number = SqlSrv.Coalesce<string>(row["adr_NrDomu"], null),
                apartment_number = SqlSrv.Coalesce<string>(row["adr_NrLokalu"], null),
                postcode = SqlSrv.Coalesce<string>(row["adr_Kod"], null),
                city = SqlSrv.Coalesce<string>(row["adr_Miejscowosc"], null),
                vat_id = SqlSrv.Coalesce<string>(row["adr_NIP"], null),
                phone = SqlSrv.Coalesce<string>(row["adr_Telefon"], null),
                email = SqlSrv.Coalesce<string>(row["kh_EMail"], null),
                country_iso_code = SqlSrv.Coalesce<string>(row["pa_KodPanstwaUE"], "PL"),
            };
        }

        // The change-tracker triggers on the goods tables; their text is hidden like the
        // program's other DDL, and each is named with the tracker's suffix.
        private static string CreateTriggersSql() => string.Format(StringTable.Cache[9480] ?? StringTable.DecodeAndCache(9480, 0, 0), Sfera.ChangesTrackerSuffix);
        private static string CreateTriggersSqlForCrmType() => string.Format(StringTable.Cache[9481] ?? StringTable.DecodeAndCache(9481, 0, 0), Sfera.ChangesTrackerSuffix);
        private static string CreateTriggersSqlForImportCodes() => string.Format(StringTable.Cache[9482] ?? StringTable.DecodeAndCache(9482, 0, 0), Sfera.ChangesTrackerSuffix);
        private static string CreateTriggersSqlFornVarLogo() => string.Format(StringTable.Cache[9483] ?? StringTable.DecodeAndCache(9483, 0, 0), Sfera.ChangesTrackerSuffix);
        private static string DropTriggersSql() => string.Format(StringTable.Cache[9484] ?? StringTable.DecodeAndCache(9484, 0, 0), Sfera.ChangesTrackerSuffix);
        private static string DropTriggersSqlForCrmType() => string.Format(StringTable.Cache[9485] ?? StringTable.DecodeAndCache(9485, 0, 0), Sfera.ChangesTrackerSuffix);
        private static string DropTriggersSqlForImportCodes() => string.Format(StringTable.Cache[9486] ?? StringTable.DecodeAndCache(9486, 0, 0), Sfera.ChangesTrackerSuffix);
    }
}
