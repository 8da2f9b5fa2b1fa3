/*
 * Creates and changes product records through the InsERT COM objects and through direct SQL via
 * the shared sqlSrv helper. It can build a bundle from an existing product, read several products,
 * open a product window, rebuild the change-tracking triggers, read the change queue, print fiscal
 * documents, and set flags, groups or features on a product. COM objects loaded here are closed
 * and then passed to ReleaseComObject once the work on them is done.
 */
using Broker;
using Broker.BrokerTypes;
using InsERT;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using mBox = System.Windows.MessageBox;

using SubSync2.Helpers;
using Microsoft.Win32;
using SubSync2.Forms;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// Builds a one-level bundle whose only component is the product `symbol` in quantity
        /// `ilosc`. It copies the source's descriptive, VAT, supplier, group and extra fields,
        /// scales its prices, saves the bundle and returns the new product id. It throws if
        /// `nowy_symbol` is already taken or if the source cannot be loaded.
        /// </summary>
        public override int UtworzKompletNaPodstawieTowaru(string symbol, string nowy_symbol, string nowa_nazwa, decimal ilosc)
        {
            int tw_id = 0;

            //Sprawdzam czy istnieje kompletowany produkt o symbolu residuów
            if (towary.IstniejeWg(nowy_symbol, TowarParamWyszukEnum.gtaTowarWgSymbolu))
            {
                throw new Exception($"Istnieje już towar o symbolu {symbol}. Usuń go, wybierz inny symbol nowego artykułu lub zmień jego przeznaczenie.");
            }

            // The source product must be loaded before `DodajKomplet`, because every field below
            // is copied from it.
            InsERT.Towar Towar = towary.Wczytaj(symbol);
            if (Towar == null)
                throw new Exception("Wczytano kartotekę towaru Null!");

            InsERT.Towar nowy = towary.DodajKomplet();

            //Przypisuję nowy symbol
            nowy.Symbol = nowy_symbol;
            nowy.Nazwa = nowa_nazwa;
            //Na podstawie starego artykułu wypełniam standardowe pola formularza towaru 
            nowy.Opis = Towar.Opis;
            nowy.Uwagi = Towar.Uwagi;
            nowy.WWW = Towar.WWW;
            //Stawki VAT
            nowy.VatZakJakPrzySp = Towar.VatZakJakPrzySp;

            nowy.ZakupVatId = Towar.ZakupVatId;

            //Ceny (tworzenie kompletu cen na podstawie cen z indeksu 'Towar'):
            nowy.CenaKartotekowa = Towar.CenaKartotekowa; // Get the regular price from product [Główna cena towaru]
            nowy.CenaOtwarta = Towar.CenaOtwarta;       // Get the open price from product

            //Wczytuję wartości pól standardowe
            nowy.Charakterystyka = Towar.Charakterystyka;
            nowy.CzasDostawy = Towar.CzasDostawy; //Numeric
            nowy.DniWaznosci = Towar.DniWaznosci; //Numeric
            nowy.DoSerwisuAukcyjnego = Towar.DoSerwisuAukcyjnego;
            nowy.DoSklepuInternetowego = Towar.DoSklepuInternetowego;
            nowy.DoSprzedazyMobilnej = Towar.DoSprzedazyMobilnej;
            nowy.DostawcaId = Towar.DostawcaId;
            nowy.GrupaId = Towar.GrupaId;
            nowy.Masa = Towar.Masa; //Numeric

            nowy.ProducentId = Towar.ProducentId;

            nowy.VatZakJakPrzySp = Towar.VatZakJakPrzySp;

            nowy.SprzedazVatId = Towar.SprzedazVatId;

            //Dodaję skład 1-poziomowy do kompletu zgodnie z receptą kartoteki wzorca
            InsERT.TwSkladniki skladniki = nowy.Skladniki;
            // The component is linked by the source's identifier, so the bundle holds the product
            // itself rather than a copy of it; `ilosc` sets how many units one bundle contains.
            TwSkladnik Komponent = skladniki.Dodaj(Towar.Identyfikator);
            Komponent.Ilosc = ilosc;

            //Dodaję ceny domyślne
            for (int i = 1; i <= Towar.Ceny.Liczba; i++)
            {
                // Price lists are indexed from 1 to `Liczba`. Each net price is multiplied by the
                // bundle quantity and rounded to two decimals, and the currency is carried over;
                // for example, a net price of 4.333 with `ilosc` 3 gives 12.999, which rounds to
                // 13.00.
                TwCena CenaSrc = Towar.Ceny[i];
                TwCena cena = nowy.Ceny[i];
                cena.Netto = Math.Round(CenaSrc.Netto * ilosc, 2);
                cena.Waluta = CenaSrc.Waluta;
            }

            //Dodaję cechy
            foreach (TwCecha cecha in Towar.Cechy)
            {
                // Each feature of the source is attached to the bundle by its id, so the bundle
                // ends up with the same set of features.
                TwCecha CechaKomplet = nowy.Cechy.Dodaj(cecha.Id); //Bind the new symbol's "Cechy" to the index source
            }

            //Dodaję pole dodatkowe 
            nowy.Pole1 = Towar.Pole1;
            nowy.Pole2 = Towar.Pole2;
            nowy.Pole3 = Towar.Pole3;
            nowy.Pole4 = Towar.Pole4;
            nowy.Pole5 = Towar.Pole5;
            nowy.Pole6 = Towar.Pole6;
            nowy.Pole7 = Towar.Pole7;
            nowy.Pole8 = Towar.Pole8;

            //Sprzątam po manipulacjach
            Towar.Zamknij();

            //Zapisuję artykuł
            nowy.Zapisz();
            // The id is read after `Zapisz` and before `Zamknij`, and this value is what the
            // method returns.
            tw_id = nowy.Identyfikator;
            nowy.Zamknij();

            // Both objects are released only after they have been closed and the bundle has been
            // saved.
            ReleaseComObject(Towar);
            ReleaseComObject(nowy);

            return tw_id;
        }

        /// <summary>
        /// Calls `PobierzTowar` once per id, in input order, with the same warehouses and scope
        /// each time. An empty id sequence gives an empty list.
        /// </summary>
        public override List<Broker.BrokerTypes.Product> PobierzTowary(IEnumerable<long> twIds, int[] magId, ZakresSynchronizacji zakres)
        {
            List<Product> tws = new List<Product>();
            foreach (long twId in twIds)
                tws.Add(PobierzTowar(twId, magId, zakres));
            return tws;
        }

        public override void PokazTowar(long id_tw)
        {
            InsERT.Towar chwilowy = towary.Wczytaj(id_tw);

            // The window is opened through `InvokeWithBackgroundThread`, and the product is closed
            // and released only after that call returns.
            InvokeWithBackgroundThread(() => { Subiekt.Value.OknoTowaru(chwilowy); });

            chwilowy.Zamknij();
            ReleaseComObject(chwilowy);
        }

        #region Obsługa młota
        public override System.Collections.Generic.IEnumerable<OrderedDictionary> PobierzKolejkeZmianTowarow()
        {
            // Returns every row of the tracker table named by `ChangesTrackerSuffix`, ordered by
            // `Id`. Because of NOLOCK, the read does not wait on writers' locks and may see rows
            // that are not yet committed.
            return sqlSrv.Query($@"SELECT * FROM [{ChangesTrackerSuffix}] WITH (NOLOCK) ORDER BY [Id];");
        }
        
        /// <summary>
        /// Drops the old triggers first, then runs the four create scripts in a fixed order. It
        /// always returns 4, because the count from `DropOldIndexes` is not added to the result.
        /// </summary>
        internal static int UpgradeSchema(SqlSrv sqlSrv)
        {
            int updated;
            updated = 0;
            DropOldIndexes(sqlSrv);
            sqlSrv.Execute(CreateTriggersSql());
            updated++;
            sqlSrv.Execute(CreateTriggersSqlForCrmType());
            updated++;
            sqlSrv.Execute(CreateTriggersSqlForImportCodes());
            updated++;
            sqlSrv.Execute(CreateTriggersSqlFornVarLogo());
            updated++;
            return updated;
        }

        /// <summary>
        /// Each known trigger is looked up with `IndexExists` on the table it belongs to, and only
        /// the ones found are dropped. The result is the number of drop statements run, from 0 to
        /// 4.
        /// </summary>
        internal static int DropOldIndexes(SqlSrv sqlSrv)
        {
            int deleted;
            deleted = 0;
            if (sqlSrv.IndexExists("tg_" + Sfera.ChangesTrackerSuffix, Sfera.ChangesTrackerSuffix))
            {
                sqlSrv.Execute(DropTriggersSql());
                deleted++;
            }
            if (sqlSrv.IndexExists("tg_" + Sfera.ChangesTrackerSuffix + "_CrmType", Sfera.ChangesTrackerSuffix))
            {
                sqlSrv.Execute(DropTriggersSqlForCrmType());
                deleted++;
            }
            if (sqlSrv.IndexExists("tg_" + Sfera.ChangesTrackerSuffix + "_ImportCodes", Sfera.ChangesTrackerSuffix))
            {
                sqlSrv.Execute(DropTriggersSqlForImportCodes());
                deleted++;
            }
            if (sqlSrv.IndexExists("tr_ModifyDataOtwarcia", "tw__Towar"))
            {
                sqlSrv.Execute($"DROP TRIGGER tr_ModifyDataOtwarcia;");
                deleted++;
            }
            return deleted;
        }
        #endregion

        #region Fiskalizacja
        /// <summary>
        /// Loads the document by id and prints it as a fiscal document. The `finally` block closes
        /// the document only if it was loaded, and releases both the document and the manager even
        /// when loading or printing throws.
        /// </summary>
        public override void Fiskalizuj(int dok_id)
        {
            SuDokument loSuDokument = null;
            SuDokumentyManager loManager = Subiekt.Value.SuDokumentyManager;
            try
            {
                
                loSuDokument = loManager.WczytajDokument(dok_id);
                PrintFiscalDocument(loSuDokument);
            }
            finally
            {
                loSuDokument?.Zamknij();
                ReleaseComObject(loSuDokument);
                ReleaseComObject(loManager);
            }
        }
        /// <summary>
        /// Same sequence as the id overload, but the document is looked up by its number.
        /// </summary>
        public override void Fiskalizuj(string dok_numer)
        {
            SuDokument loSuDokument = null;
            SuDokumentyManager loManager = Subiekt.Value.SuDokumentyManager;
            try
            {
                loSuDokument = loManager.WczytajDokument(dok_numer);
                PrintFiscalDocument(loSuDokument);
            }
            finally
            {
                loSuDokument?.Zamknij();
                ReleaseComObject(loSuDokument);
                ReleaseComObject(loManager);
            }
        }
        #endregion

        #region Oznaczanie produktu znacznikiem OnWeb lub grupą
        /// <summary>
        /// Applies one product action with direct SQL. A flag sets one Do… column; a group
        /// assignment sets `tw_IdGrupa`; a feature replaces one `tw_Cecha` row. Any combination not
        /// matched below throws ArgumentOutOfRangeException.
        /// </summary>
        public override void RunProductAction(ProductAction action, long tw_Id)
        {
            if (action.parameter == ProductAction.Parameters.Znacznik)
            {
                // Maps the flag to a column-name fragment, and any other flag throws. For example,
                // DoSklepuInternetowego with Przypisz gives "UPDATE tw__Towar SET
                // [DoSklepInternetowy] = 1 WHERE tw_Id = 42;" for product 42.
                string znacznik = action.znacznik == ProductAction.Znaczniki.DoSerwisuAukcyjnego ? "SerwisAukcyjny"
                    : action.znacznik == ProductAction.Znaczniki.DoSklepuInternetowego ? "SklepInternetowy"
                    : action.znacznik == ProductAction.Znaczniki.DoSprzedazyMobilnej ? "SprzedażMobilna" : throw new ArgumentOutOfRangeException("action.znacznik");
                string query = $"UPDATE tw__Towar SET [Do{znacznik}] = {(action.mode == ProductAction.Modes.Przypisz ? "1" : "0")} WHERE tw_Id = {tw_Id};";
                sqlSrv.Execute(query);
            }
            else if (action.parameter == ProductAction.Parameters.Grupę && action.mode == ProductAction.Modes.Przypisz && action.id > 0)
            {
                string query = $"UPDATE tw__Towar SET tw_IdGrupa = {action.id} WHERE tw_Id = {tw_Id};";
                sqlSrv.Execute(query);
            }
            else if (action.parameter == ProductAction.Parameters.Cechę && action.id > 0)
            {
                // The delete, the next-id query and the insert run in one transaction, so
                // `MAX([ceId]) + 1` is computed and used inside the same unit of work. Any
                // existing link for this product and feature is removed first, so the row is never
                // duplicated.
                sqlSrv.BeginTransaction();
                try
                {
                    sqlSrv.Execute($@"DELETE FROM [tw_Cecha] WHERE [ceJednostkaId] = {tw_Id} AND cnt_Podmiot = 16 AND cnt_Id = {action.id};");
                    int nextCechaId = sqlSrv.GetValue<int>($@"SELECT MAX([ceId]) + 1 FROM [tw_Cecha];");
                    sqlSrv.Execute($@"INSERT INTO [tw_Cecha] (
 [cnt_Podmiot], [ceId], [ceJednostkaId], [cnt_Id]
) VALUES (16, {nextCechaId}, {tw_Id}, {action.id});");
                    sqlSrv.Execute(@"DELETE FROM [_sys_Tracker] WHERE [Type] = 2104;");
                    sqlSrv.Commit();
                }
                catch
                {
                    // On any failure the whole change is rolled back, including the tracker
                    // delete, and the original exception is rethrown to the caller.
                    sqlSrv.Rollback();
                    throw;
                }
            }
            else
                throw new ArgumentOutOfRangeException("action");
        }
        #endregion
    }
}
