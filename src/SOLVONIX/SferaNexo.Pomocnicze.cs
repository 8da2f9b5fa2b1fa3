using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using App.Erp.Sync;
using Broker.BrokerTypes;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Uzytkownicy;

namespace SOLVONIX
{
    // Small state holders and helpers shared by SferaNexo's files.
    public partial class SferaNexo
    {
        /// <summary>
        /// The customer being found or created for an order, with the order's currency.
        /// </summary>
        private sealed class CustomerRequest
        {
            internal Customer Customer;
            internal string CurrencySymbol;

            /// <summary>
            /// A contact marker (such as a marketplace's e-mail domain) found in the customer's
            /// e-mail address.
            /// </summary>
            internal bool MatchesContactMarker(string marker) =>
                !string.IsNullOrEmpty(marker) && (Customer?.email?.IndexOf(marker, StringComparison.OrdinalIgnoreCase) ?? -1) >= 0;
        }

        private sealed class PriceListContext
        {
            internal int PriceListPrefix;
            internal Cennik PriceList;
        }

        private sealed class EmailContactContext
        {
            internal CustomerRequest Request;
            internal RodzajKontaktu EmailContactKind;

            internal bool MatchesKind(Kontakt kontakt) => kontakt.Rodzaj == EmailContactKind;

            internal bool MatchesValue(Kontakt kontakt) => MatchesKind(kontakt) && string.Equals(kontakt.Wartosc?.Trim(), Request.Customer.email?.Trim(), StringComparison.OrdinalIgnoreCase);

            internal bool IsPrimaryOfKind(Kontakt kontakt) => MatchesKind(kontakt) && kontakt.Podstawowy;
        }

        private sealed class PhoneContactContext
        {
            internal CustomerRequest Request;
            internal RodzajKontaktu PhoneContactKind;

            internal bool MatchesKind(Kontakt kontakt) => kontakt.Rodzaj == PhoneContactKind;

            /// <summary>Phones are compared by their digits only.</summary>
            internal bool MatchesValue(Kontakt kontakt) => MatchesKind(kontakt) && Digits(kontakt.Wartosc) == Digits(Request.Customer.phone);

            internal bool IsPrimaryOfKind(Kontakt kontakt) => MatchesKind(kontakt) && kontakt.Podstawowy;

            private static string Digits(string text) => new string((text ?? string.Empty).Where(char.IsDigit).ToArray());
        }

        private sealed class UnitOfMeasureLookup
        {
            internal string unitSymbol;

            /// <summary>The item's unit whose symbol is the name given on the order line.</summary>
            internal bool Matches(JednostkaMiaryAsortymentu jednostka) => string.Equals(jednostka.Symbol(), unitSymbol, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A row of the order query, read by column name with a party prefix.
        /// </summary>
        private struct CustomerData2
        {
            internal OrderedDictionary Values;
        }

        private Customer LoadCustomer(string prefix, OrderedDictionary row)
        {
            var data = new CustomerData2 { Values = row };
            return LoadCustomer(prefix, ref data);
        }

        /// <summary>
        /// The extended custom fields, read on first use.
        /// </summary>
        private Lazy<IEnumerable<CustomFieldDefinition>> ExtendedCustomFields => extendedCustomFields ?? (extendedCustomFields = new Lazy<IEnumerable<CustomFieldDefinition>>(LoadCustomFields));
        private Lazy<IEnumerable<CustomFieldDefinition>> extendedCustomFields;

        private partial class CustomFieldDefinition
        {
            public CustomFieldDefinition()
            {
            }

            /// <summary>
            /// A built-in field: the key it is looked up by and the column holding it.
            /// </summary>
            public CustomFieldDefinition(string name, string index)
            {
                Name = name;
                Index = index;
            }
        }

        /// <summary>
        /// Opens the window of the document's kind.
        /// </summary>
        private void ShowDocument(IDokumenty dokumenty, Dokument dokument)
        {
            switch (dokument)
            {
                case DokumentDS ds:
                    var sprzedaz = lazyHandle.Value.PodajObiektTypu<IDokumentySprzedazy>();
                    lazyHandle.Value.PodajObiektTypu<IDokumentSprzedazyOkno>().Wyswietl(sprzedaz.Znajdz(ds));
                    break;
                case DokumentZK zk:
                    var zamowienia = lazyHandle.Value.PodajObiektTypu<IZamowieniaOdKlientow>();
                    lazyHandle.Value.PodajObiektTypu<IZamowienieOdKlientaOkno>().Wyswietl(zamowienia.Znajdz(zk));
                    break;
                case DokumentWZ wz:
                    var wydania = lazyHandle.Value.PodajObiektTypu<IWydaniaZewnetrzne>();
                    lazyHandle.Value.PodajObiektTypu<IWydanieZewnetrzneOkno>().Wyswietl(wydania.Znajdz(wz));
                    break;
                case DokumentKDS kds:
                    var korekty = lazyHandle.Value.PodajObiektTypu<IKorektyDokumentowSprzedazy>();
                    lazyHandle.Value.PodajObiektTypu<IKorektaDokumentuSprzedazyOkno>().Wyswietl(korekty.Znajdz(kds));
                    break;
                default:
                    throw new NotSupportedException("Nie można wyświetlić dokumentu " + dokument.NumerWewnetrzny.PelnaSygnatura);
            }
        }

        /// <summary>
        /// The tax rule's JPK_VAT markers on a sales document made outside FillDocumentFromOrder
        /// (the retail invoice for a receipt), as FillDocumentFromOrder sets them.
        /// </summary>
        private void ApplyTaxRule(IDokumentSprzedazy dokument, RegulaPodatkowa regulaPodatkowa)
        {
            if (regulaPodatkowa?.OznaczenieJPK?.Any() == true && dokument.Dane.DokumentObslugujeZnacznikiJpkVat())
            {
                MapJpkVatFlags(regulaPodatkowa.OznaczenieJPK, out GrupaAsortymentuJpkVat grupy, out ProceduryJpkVat procedury);
                dokument.Dane.GrupyAsortymentuJpkVat = (int)grupy;
                dokument.Dane.ProceduryJpkVat = (int)procedury;
            }
        }
    }

    public abstract partial class Sfera
    {
        /// <summary>
        /// The order's positions that are the configured shipment services.
        /// </summary>
        protected static IEnumerable<OrderPosition> GetDeliveryCostAsOrderPositions(IEnumerable<OrderPosition> positions)
        {
            return positions.Where(p => CheckIfErpPositionIsShippmentAndShouldBeAddToErpReturnDocument(p.symbol)).ToList();
        }
    }
}

namespace SOLVONIX
{
    public partial class SferaNexo
    {
        /// <summary>
        /// Writes a text custom field on a document (of kind T) the caller saves afterwards.
        /// </summary>
        private void UstawWartoscPolaWlasnego<T>(InsERT.Mox.DataAccess.EntityFramework.EntityDataObjectBase dokument, string nazwaPola, string wartoscPola) where T : InsERT.Mox.DataAccess.EntityFramework.EntityDataObjectBase
        {
            var accessorFactory = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Narzedzia.PolaWlasne2.IPolaWlasneAdv2AccessorFactory>();
            accessorFactory.Utworz(dokument, true).UstawWartoscTypuTekst(nazwaPola, wartoscPola);
        }

        /// <summary>
        /// The dropshipping distributor, found by its short name.
        /// </summary>
        private IPodmiot ZnajdzKontrahentaPoNazwie_Dropshipping(InsERT.Moria.Klienci.IPodmioty podmioty, string nazwa)
        {
            Podmiot dane = podmioty.Dane.Pierwszy(p => p.NazwaSkrocona == nazwa);
            if (dane == null)
                throw new Exception("Nie znaleziono dystrybutora " + nazwa);
            return podmioty.Znajdz(dane);
        }
    }

    // The product, address and schema helpers SferaNexo's files call, read from the ERP's own objects.
    public partial class SferaNexo
    {
        /// <summary>
        /// The id of the operator logged on, found by login as GetDefaultBranch finds it; 0 when none matches.
        /// </summary>
        private int UzytkownikId => lazyHandle.Value.PodajObiektTypu<IUzytkownicy>().Dane.Wszystkie()
            .FirstOrDefault(u => string.Equals(u.Login, dataSourceName, StringComparison.OrdinalIgnoreCase))?.Id ?? 0;

        /// <summary>
        /// A sales document with no delivery place gets its buyer's main address as one.
        /// </summary>
        private static void SetAddress(IDokumentSprzedazy dokument, RegulaPodatkowa regulaPodatkowa)
        {
            AdresPodmiotu adres = dokument.Dane.Podmiot?.AdresPodstawowy;
            if (dokument.Dane.MiejsceDostawy == null && adres != null)
                dokument.Dane.MiejsceDostawy = new AdresHistoria { Linia1 = adres.Szczegoly?.Ulica, Linia2 = (adres.Szczegoly?.KodPocztowy + " " + adres.Szczegoly?.Miejscowosc).Trim(), Panstwo = adres.Panstwo };
        }

        /// <summary>
        /// The goods item's net and gross price on each price list, by list id, times the unit factor.
        /// </summary>
        private Dictionary<string, Tuple<decimal, decimal>> GetUnitPrices(long asId, decimal przelicznik)
        {
            return PriceListEntries(asId).ToDictionary(p => p.IdListaCenowa.ToString(), p => Tuple.Create(p.CenaNetto * przelicznik, p.CenaBrutto * przelicznik));
        }

        /// <summary>
        /// The goods item's net price on each price list, marked with the list's name, times the unit
        /// factor; with ObliczNettoZBrutto the net price is worked out from the gross one.
        /// </summary>
        private IEnumerable<IndividualPrice> BuildIndividualPrices(long asId, decimal przelicznik, decimal vatRate)
        {
            bool zBrutto = Settings.GetBool(SettingsNames.ceny.ObliczNettoZBrutto);
            return PriceListEntries(asId).Select(p => new IndividualPrice
            {
                mark = p.Cennik?.Nazwa,
                price = zBrutto ? Math.Round(p.CenaBrutto * przelicznik / ((100 + vatRate) / 100), 6) : p.CenaNetto * przelicznik
            }).ToList();
        }

        private IEnumerable<PozycjaCennika> PriceListEntries(long asId) =>
            iAsortymenty.Dane.Pierwszy(a => a.Id == asId)?.PozycjeCennika ?? Enumerable.Empty<PozycjaCennika>();

        /// <summary>
        /// The goods item's quantity summed over the given warehouses.
        /// </summary>
        private decimal CalculateAvailableQuantity(long asId, int[] magIds, bool wylaczenieSprawdzaniaUprawnien)
        {
            return iAsortymenty.Dane.Pierwszy(a => a.Id == asId)?.StanyMagazynowe.Where(s => magIds.Contains(s.Key.Id)).Sum(s => s.Value) ?? 0m;
        }

        /// <summary>
        /// The stock the goods item has, as its deliveries with their quantities and dates.
        /// </summary>
        private StockQuantity GetStockQuantity(long asId) => new StockQuantity { supplies = PobierzDostawy(asId).supplies };

        /// <summary>
        /// The files kept with the goods item (its media documents, in their order), for the shop.
        /// </summary>
        private ProductAttachments BuildAttachments(IAsortymenty asortymenty, Asortyment asortyment, long asId)
        {
            return new ProductAttachments
            {
                Files = asortyment.MediaDokumenty.Where(m => m.MediaDokument?.DokumentZawartosc != null).OrderBy(m => m.Kolejnosc)
                    .Select(m => new Order.Attachment { name = m.MediaDokument.Nazwa, data = m.MediaDokument.DokumentZawartosc.Dane }).ToList()
            };
        }

        private sealed class ProductAttachments
        {
            internal List<Order.Attachment> Files;

            /// <summary>An element of the given name with one file element (name, content in base64) per file.</summary>
            internal XElement ToXElement(string elementName) =>
                new XElement(elementName, Files.Select(f => new XElement("file", new XElement("name", f.name ?? ""), new XElement("data", Convert.ToBase64String(f.data ?? new byte[0])))));
        }

        /// <summary>
        /// A new goods item made from an order line, as UtworzTowar makes one from a shop product; its id.
        /// </summary>
        private int CreateProductFromPosition(OrderPosition position, Customer customer) =>
            UtworzTowar(new Broker.BrokerTypes.Product { symbol = position.symbol, name = position.name, Price = position.Price });

        /// <summary>
        /// The fallback source of e-invoice schemas: the named schema file in the program's folder, or null.
        /// </summary>
        private static Stream MetodaDostarczaniaSchemyStreamFaktury(string nazwaSchemy)
        {
            string plik = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(nazwaSchemy));
            return File.Exists(plik) ? File.OpenRead(plik) : null;
        }
    }

    /// <summary>
    /// Builds the SET part of an UPDATE: column names bracketed, text values quoted and escaped,
    /// SqlKeyword values written as they are.
    /// </summary>
    internal sealed class SqlSet
    {
        private readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();

        public void Add(string column, object value) => values.Add(new KeyValuePair<string, object>(column, value));

        public bool Exists(string column) => values.Any(v => string.Equals(v.Key, column, StringComparison.OrdinalIgnoreCase));

        public override string ToString() =>
            "SET " + string.Join(", ", values.Select(v => "[" + v.Key.Replace("]", "]]") + "] = " + (v.Value is SqlKeyword ? v.Value.ToString() : v.Value == null ? "NULL" : "N'" + SqlSrv.Escape(Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture)) + "'")));
    }

    internal sealed class SqlKeyword
    {
        private readonly string keyword;

        public SqlKeyword(string keyword) => this.keyword = keyword;

        public override string ToString() => keyword;
    }
}
