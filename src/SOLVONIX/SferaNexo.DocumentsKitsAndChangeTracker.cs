using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.Sfera;
using InsERT.Moria.Urzadzenia;

namespace SOLVONIX
{
    // Documents, warehouses, statuses, fiscal printing, customer export, kits, KSeF, order
    // realisation and the change tracker.
    public partial class SferaNexo : Sfera
    {
        public override string UsunDokument(int dokId)
        {
            var dokumenty = lazyHandle.Value.PodajObiektTypu<IDokumenty>();
            Dokument dane = dokumenty.Dane.Pierwszy(d => d.Id == dokId);
            if (dane == null)
                return "Brak dokumentu do usunięcia";

            string numerPelny = dane.NumerWewnetrzny.PelnaSygnatura;
            var dokument = dokumenty.Znajdz(dane);
            if (!dokument.Usun())
                throw new Exception(dokument.A());
            return numerPelny;
        }

        public override List<IdNamePair> PobierzMagazyny()
        {
            return lazyHandle.Value.PodajObiektTypu<IMagazyny>().Dane.Wszystkie().OrderBy(m => m.Id)
                .Select(m => new IdNamePair { id = m.Id.ToString(), name = Settings.GetBool(Settings.SFERA_STOCK_NAME_ID_PAIR) ? m.Symbol : m.Nazwa })
                .ToList();
        }

        public override List<IdNamePair> PobierzKategorieDokumentow()
        {
            return lazyHandle.Value.PodajObiektTypu<IKategorieDokumentow>().Dane.Wszystkie().OrderBy(k => k.Id)
                .Select(k => new IdNamePair { id = k.Id.ToString(), name = k.Nazwa })
                .ToList();
        }

        /// <summary>
        /// The statuses come from the ERP's own dictionary (id, then name).
        /// </summary>
        public override List<IdNamePair> PobierzStatusyDokumentow()
        {
            return sqlSrv.Query(statusesQuery).Select(row => new IdNamePair { id = row[0].ToString(), name = row[1].ToString() }).ToList();
        }

        /// <summary>
        /// The retail invoice made from the receipt: the first invoice linked to it.
        /// </summary>
        public override long? IdFakturyDetalicznejDoParagonu(long dok_id)
        {
            DokumentDS paragon = lazyHandle.Value.PodajObiektTypu<IDokumentySprzedazy>().Dane.Pierwszy(d => d.Id == dok_id);
            return paragon?.PodajPowiazaneDokumenty(TypDokumentu.FZ).FirstOrDefault()?.Id;
        }

        public override void Fiskalizuj(int dok_id)
        {
            var dokumentySprzedazy = lazyHandle.Value.PodajObiektTypu<IDokumentySprzedazy>();
            DokumentDS dokument = dokumentySprzedazy.Dane.Pierwszy(d => d.Id == dok_id);
            if (dokument == null)
                throw new Exception("Nie znaleziono dokumentu o id " + dok_id + ";");

            fiscalDocumentService = fiscalDocumentService ?? lazyHandle.Value.PodajObiektTypu<IFiskalizacjaDokumentu>();
            fiscalDocumentService.Fiskalizuj(dokument);
        }

        /// <summary>
        /// Called for documents whose configuration is the fiscal one, so the check is already made.
        /// </summary>
        private void FiscalizeWhenRequired(int dokId, Guid konfiguracjaId)
        {
            Fiskalizuj(dokId);
        }

        public override IEnumerable<Customer> GetCustomers()
        {
            var customers = new List<Customer>();
            foreach (Podmiot podmiot in lazyHandle.Value.PodajObiektTypu<IPodmioty>().Dane.Wszystkie().Where(p => p.Kontrahent).ToList())
            {
                var customer = new Customer
                {
                    id = podmiot.Id.ToString(),
                    symbol = podmiot.Sygnatura.PelnaSygnatura,
                    name = podmiot.Firma?.Nazwa ?? podmiot.NazwaSkrocona,
                    first_name = podmiot.Osoba?.Imie,
                    last_name = podmiot.Osoba?.Nazwisko,
                    address = podmiot.AdresPodstawowy?.Szczegoly?.Ulica,
                    postcode = podmiot.AdresPodstawowy?.Szczegoly?.KodPocztowy,
                    city = podmiot.AdresPodstawowy?.Szczegoly?.Miejscowosc,
                    country_iso_code = podmiot.AdresPodstawowy?.Panstwo?.KodPanstwaUE,
                    vat_id = string.IsNullOrEmpty(podmiot.NIPUE) ? null : podmiot.NIPUE,
                    email = podmiot.Kontakty.FirstOrDefault(k => k.Wartosc?.Contains("@") == true)?.Wartosc,
                    phone = podmiot.Kontakty.FirstOrDefault(k => k.Wartosc != null && !k.Wartosc.Contains("@"))?.Wartosc,
                };

                if (string.IsNullOrEmpty(customer.country_iso_code))
                    customer.country_iso_code = "PL";

                // As on GT, only customers with a symbol and an e-mail address are exported.
                if (!string.IsNullOrEmpty(customer.symbol) && !string.IsNullOrEmpty(customer.email))
                    customers.Add(customer);
            }
            return customers;
        }

        public override ProductPack PobierzKomplet(string symbol)
        {
            Asortyment komplet = lazyHandle.Value.PodajObiektTypu<IAsortymenty>().Dane.Pierwszy(a => a.Symbol == symbol);
            if (komplet == null || !komplet.Rodzaj.CzyKomplet() || !komplet.SkladnikiKompletu.Any())
                throw new Exception(string.Format("Towar {0} nie jest zestawem.", symbol));

            var pack = new ProductPack { id = komplet.Id, local_id = komplet.Id, symbol = symbol };
            foreach (SkladnikKompletu skladnik in komplet.SkladnikiKompletu)
            {
                if (skladnik.Ilosc <= 0)
                    throw new Exception("Ilość pozycji nie może być równa 0.");
                pack.items.Add(new ProductPackItem { id = skladnik.Skladnik.Id, local_id = skladnik.Skladnik.Id, item_quantity = skladnik.Ilosc, item_symbol = skladnik.Skladnik.Symbol });
            }
            return pack;
        }

        public override int UtworzKompletNaPodstawieTowaru(string symbol, string nowy_symbol, string nowa_nazwa, decimal ilosc)
        {
            var asortymenty = lazyHandle.Value.PodajObiektTypu<IAsortymenty>();
            if (asortymenty.Dane.Pierwszy(a => a.Symbol == nowy_symbol) != null)
                throw new Exception($"Istnieje już towar o symbolu {symbol}. Usuń go, wybierz inny symbol nowego artykułu lub zmień jego przeznaczenie.");

            Asortyment towar = asortymenty.Dane.Pierwszy(a => a.Symbol == symbol);
            if (towar == null)
                throw new Exception("Wczytano kartotekę towaru Null!");

            var nowy = asortymenty.Utworz();
            nowy.Dane.Rodzaj = lazyHandle.Value.PodajObiektTypu<IRodzajeAsortymentu>().DaneDomyslne.Komplet;
            nowy.Dane.Symbol = nowy_symbol;
            nowy.Dane.Nazwa = nowa_nazwa;
            nowy.Dane.Opis = towar.Opis;
            nowy.Dane.Uwagi = towar.Uwagi;
            nowy.Dane.StronaWWW = towar.StronaWWW;
            nowy.Dane.CenaEwidencyjna = towar.CenaEwidencyjna;
            nowy.Dane.PelnaCharakterystyka = towar.PelnaCharakterystyka;
            nowy.Dane.SklepInternetowy = towar.SklepInternetowy;
            nowy.Dane.SerwisAukcyjny = towar.SerwisAukcyjny;
            nowy.Dane.SprzedazMobilna = towar.SprzedazMobilna;
            nowy.Dane.Grupa = towar.Grupa;
            nowy.Dane.StawkaVatSprzedaz = towar.StawkaVatSprzedaz;
            nowy.Dane.StawkaVatKupno = towar.StawkaVatKupno;
            nowy.Dane.PodstawowaJednostkaMiaryAsortymentu = towar.PodstawowaJednostkaMiaryAsortymentu;
            nowy.Dane.SkladnikiKompletu.Add(new SkladnikKompletu { Skladnik = towar, Ilosc = ilosc, JednostkaMiaryAsortymentu = towar.PodstawowaJednostkaMiaryAsortymentu });

            if (!nowy.Zapisz())
                throw new Exception(nowy.A());
            return nowy.Dane.Id;
        }

        public override string ZarejestrujWKSeF(OrderListItem order)
        {
            if (!OznaczDoKSeF(null))
                throw new Exception("Drukowanie faktur w formacie KSeF nie jest włączone.");

            OrderRelation orderRelation = OrderRelation.GetByOrderListItem(sqlSrv, order);
            if (orderRelation == null)
                throw new Exception("Nie znaleziono relacji zamówienia " + order.id + ".");
            if (!orderRelation.DS_Id.HasValue)
                throw new Exception("Zamówienie " + order.id + " nie ma dokumentu sprzedaży.");

            var dokumentySprzedazy = lazyHandle.Value.PodajObiektTypu<IDokumentySprzedazy>();
            DokumentDS dane = dokumentySprzedazy.Dane.Pierwszy(d => d.Id == orderRelation.DS_Id.Value);
            if (dane == null)
                throw new Exception("Nie znaleziono dokumentu o id " + orderRelation.DS_Id.Value + ";");
            return SendSalesDocumentToKSeF(dokumentySprzedazy.Znajdz(dane), ConfigEnums.KSeFEngineModes.Auto_Sync, null);
        }

        /// <summary>
        /// Realises a saved customer order (ZK) into the sales document its order asks for.
        /// </summary>
        public override IEnumerable<string> ZrealizujZamowienie(long dokId, bool pokazDokument, DateTime? data_realizacji, out List<string> warnings, Lazy<Order> order)
        {
            var zamowienia = lazyHandle.Value.PodajObiektTypu<IZamowieniaOdKlientow>();
            DokumentZK dane = zamowienia.Dane.Pierwszy(z => z.Id == dokId);
            if (dane == null)
                throw new Exception("Nie ma zamowienia o id'ku " + dokId + ".");

            EventLog.Write("realizuj_zamowienie [" + dane.NumerWewnetrzny.PelnaSygnatura + "]", EventLog.EventType.Information);
            var zamowienie = zamowienia.Znajdz(dane);
            Order zamowienieSklepu = order?.Value;
            RegulaPodatkowa regula = zamowienieSklepu == null ? null : RegulaPodatkowa.ZastosujDoZamowienia(zamowienieSklepu);
            Order.DocType typDokumentu = zamowienieSklepu?.DocumentType ?? (wykrywanieTypuDokumentu == WykrywanieTypuDokumentu.Paragon ? Order.DocType.Receipt : Order.DocType.Invoice);
            return CreateSalesDocumentFromOrder(zamowienie, pokazDokument, regula, typDokumentu, out warnings, data_realizacji);
        }

        public override Task<long[]> FilterDocumentIdsByKsefRealizationAsync(long[] documentIds, CancellationToken cancellationToken = default)
        {
            return Task.Run(() =>
            {
                var dokumentySprzedazy = lazyHandle.Value.PodajObiektTypu<IDokumentySprzedazy>();
                return documentIds.Where(id =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    DokumentDS dane = dokumentySprzedazy.Dane.Pierwszy(d => d.Id == id);
                    if (dane == null)
                        return false;
                    var wynik = dokumentySprzedazy.Znajdz(dane).ObslugaKSeF.CzyPrzetwarzanieZakonczone();
                    return wynik.Sukces && wynik.PrzetwarzanieZakonczone && !string.IsNullOrEmpty(wynik.NumerKsef);
                }).ToArray();
            }, cancellationToken);
        }

        #region Change tracker
        public override void InstalujSledzenieZmian()
        {
            sqlSrv.BeginTransaction();
            try
            {
                if (!sqlSrv.ObjectExists(StringTable.ResourceString6287() + ChangesTrackerSuffix, SqlSrv.DbObjectType.U))
                {
                    sqlSrv.Execute(StringTable.ResourceString6288() + ChangesTrackerSuffix + StringTable.ResourceString6289() + ChangesTrackerSuffix + StringTable.ResourceString6290());
                    sqlSrv.Execute(StringTable.ResourceString6291() + ChangesTrackerSuffix + StringTable.ResourceString6292() + ChangesTrackerSuffix + StringTable.ResourceString6293());
                }
                sqlSrv.Commit();
            }
            catch
            {
                sqlSrv.Rollback();
                throw;
            }
        }

        public override void UsunSledzenieZmian(bool wszystkie_wyrozniki_kategorii)
        {
            var suffix = wszystkie_wyrozniki_kategorii ? "%" : ChangesTrackerSuffix;
            UsunSledzenieZmian(wszystkie_wyrozniki_kategorii,
                new[] { StringTable.ResourceString6281() + suffix, StringTable.ResourceString6283() + suffix },
                new string[0], new string[0]);
        }

        public override void ResetujSledzenieZmian()
        {
            sqlSrv.Execute($"TRUNCATE TABLE [{StringTable.ResourceString6287()}{ChangesTrackerSuffix}]");
        }

        public override void WyczyscMaskeProduktu(IEnumerable<int> idTw, long mask)
        {
            if (!idTw.Any()) return;

            int itemsPerPage = 500;
            for (int i = 0; i < Helper.GetPagesCount(idTw.Count(), itemsPerPage); i++)
            {
                var ids = idTw.Skip(i * itemsPerPage).Take(itemsPerPage).ToList();
                string lista = string.Join(",", ids.Select((id, n) => "@id" + n));
                sqlSrv.Execute(SqlNexoSledzenie.WyczyscMaske(ChangesTrackerSuffix, "@mask", lista),
                    ids.Select((id, n) => new SqlParameter("@id" + n, id)).Concat(new[] { new SqlParameter("@mask", mask) }).ToArray());
            }
        }
        #endregion
    }
}

namespace SOLVONIX
{
    public partial class SferaNexo
    {
        /// <summary>
        /// The VAT transaction kinds of nexo, read from its dictionary (hidden query, first column).
        /// </summary>
        internal static IEnumerable<string> PobierzTransakcjeVAT(SqlSrv sqlSrv)
        {
            if (sqlSrv != null)
                return sqlSrv.Query(StringTable.Cache[9488] ?? StringTable.DecodeAndCache(9488, 0, 0)).Select(row => Convert.ToString(row[0])).ToList();
            using (var own = new SqlSrv())
                return PobierzTransakcjeVAT(own);
        }
    }
}

namespace SOLVONIX
{
    public partial class SferaNexo
    {
        // The symbols of nexo's receipt configurations (hidden like the program's other keys).
        private static string dokSymbolPA => StringTable.Cache[9490] ?? StringTable.DecodeAndCache(9490, 0, 0);
        private static string dokSymbolPAV2 => StringTable.Cache[9491] ?? StringTable.DecodeAndCache(9491, 0, 0);

        /// <summary>
        /// The nexo side of the licence check GT makes in CheckLicense: the company's NIP from the
        /// ERP database must be on the licence.
        /// </summary>
        private void ValidateCompanyNip()
        {
            string nip;
            try
            {
                nip = sqlSrv.GetValue(StringTable.Cache[9489] ?? StringTable.DecodeAndCache(9489, 0, 0));
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                throw new Exception(StringTable.LookupString5919());
            }

            if (string.IsNullOrEmpty(nip))
                throw new Exception(StringTable.LookupString5920());

            license.CheckNIP(nip);
        }

        /// <summary>
        /// One receipt lookup: the document, whether it is a receipt, and its full number.
        /// </summary>
        private sealed class ParagonInfo<TId, TFlag, TNumber>
        {
            internal ParagonInfo(TId documentId, TFlag isParagon, TNumber numer)
            {
                DocumentId = documentId;
                IsParagon = isParagon;
                Numer = numer;
            }

            internal TId DocumentId { get; }
            internal TFlag IsParagon { get; }
            internal TNumber Numer { get; }
        }
    }

    /// <summary>
    /// Raised when the ERP's binaries were replaced and the program must start again to load them.
    /// </summary>
    public class RestartRequiredException : Exception
    {
        public RestartRequiredException(string message) : base(message) { }
    }

    internal static class ObjectExtensions
    {
        /// <summary>
        /// The value as T, through its text (null and DBNull give default(T)).
        /// </summary>
        internal static T Parse<T>(this object value)
        {
            if (value == null || value is DBNull)
                return default(T);
            return (T)Convert.ChangeType(value.ToString(), typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
