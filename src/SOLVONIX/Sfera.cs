/*
 * Serves as the common base for the Subiekt GT, Navireo bridge and nexo integrations. The static
 * SuFactory picks the concrete class; for nexo it first loads connection details from Settings and
 * prepares the native libraries. Derived classes implement the abstract contract for products,
 * documents, orders, returns, change tracking, PDFs, fiscalization and KSeF. The base turns
 * Settings entries into typed options. Most are re-read on every access, but the category-mapping
 * number is cached once per process, and the flag and category mappings are cached per instance.
 * Document dates come from GetDocumentDate, and connection lifecycle events use lock-free
 * accessors raised through the protected On methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Broker;
using Broker.BrokerTypes;
using NexoDllImport;
using SubSync2.BLL.Interfaces;
using SubSync2.BLL.Model.OrderReturn;
using SubSync2.Types.Returns;

namespace SOLVONIX {
    public abstract partial class Sfera : IDisposable, ISferaOrderReturns {
        #region helpery
        /// <summary>
        /// Static, so one handler list is shared by every instance and implementation; subscribers
        /// see problems from any connection.
        /// </summary>
        private static EventHandler<ProblemZeSferaException> problemZeSferaExceptionHandler;

        /// <summary>
        /// Each accessor reads the current delegate, builds the combined or reduced delegate, and
        /// swaps it in with Interlocked.CompareExchange only if nobody changed it meanwhile.
        /// Otherwise it retries with the newer value, so concurrent subscribe and unsubscribe calls
        /// are never lost.
        /// </summary>
        public static event EventHandler<ProblemZeSferaException> OnProblemZeSferaException {
            add {
                EventHandler<ProblemZeSferaException> onProblemZeSferaExceptionEvent = problemZeSferaExceptionHandler;
                EventHandler<ProblemZeSferaException> eventHandler2;
                do {
                    eventHandler2 = onProblemZeSferaExceptionEvent;
                    // CompareExchange returns the value it actually found; if that differs from
                    // the snapshot, another thread won the race and the loop repeats.
                    onProblemZeSferaExceptionEvent = System.Threading.Interlocked.CompareExchange(ref problemZeSferaExceptionHandler, (EventHandler<ProblemZeSferaException>)Delegate.Combine(eventHandler2, (EventHandler<ProblemZeSferaException>)value), eventHandler2);
                }
                while (onProblemZeSferaExceptionEvent != eventHandler2);
            }
            // Delegate.Remove drops the last matching occurrence; removing a handler that was
            // never added leaves the list unchanged, and the exchange still succeeds.
            remove {
                EventHandler<ProblemZeSferaException> onProblemZeSferaExceptionEvent = problemZeSferaExceptionHandler;
                EventHandler<ProblemZeSferaException> eventHandler2;
                do {
                    eventHandler2 = onProblemZeSferaExceptionEvent;
                    onProblemZeSferaExceptionEvent = System.Threading.Interlocked.CompareExchange(ref problemZeSferaExceptionHandler, (EventHandler<ProblemZeSferaException>)Delegate.Remove(eventHandler2, (EventHandler<ProblemZeSferaException>)value), eventHandler2);
                }
                while (onProblemZeSferaExceptionEvent != eventHandler2);
            }
        }

        public ProblemZeSferaException problemZeSferaException;
        public WersjaSubiekta wersjaSubiekta;
        /// <summary>
        /// The GT schema; GetDbSchema also returns it for Navireo, because only NEXO selects the
        /// other schema.
        /// </summary>
        protected const string db_schema_gt = "dbo";
        protected const string db_schema_nexo = "ModelDanychContainer";
        /// <summary>
        /// Prefixes the cached category-mapping number with a zero, e.g. 5 gives "05"; no number
        /// gives "0". Both forms are text meant to be placed straight into SQL equality
        /// comparisons.
        /// </summary>
        internal static string StoreIdSqlEqualParamValue =>
            !wyroznikMapowaniaKategorii.HasValue ? "0" : "0" + wyroznikMapowaniaKategorii;

        /// <summary>
        /// Yields the bare number, e.g. "5", or the SQL literal NULL when no numeric mapping number
        /// is configured, for use in INSERT statements.
        /// </summary>
        protected string StoreIdSqlInsertParamValue =>
            !wyroznikMapowaniaKategorii.HasValue ? "NULL" : wyroznikMapowaniaKategorii.ToString();

        /// <summary>
        /// Uses the process-wide CurrentVersion and leaves every connection argument null, so a
        /// nexo instance reads its server, database and credentials from Settings.
        /// </summary>
        public static Sfera SuFactory(License license)
        {
            return SuFactory(CurrentVersion, license);
        }

        /// <summary>
        /// Depends on the static CurrentVersion, not on any instance's wersjaSubiekta field.
        /// </summary>
        public static string GetDbSchema()
        {
            return CurrentVersion == WersjaSubiekta.NEXO ? db_schema_nexo : db_schema_gt;
        }

        public static WersjaSubiekta ParsujWersje(string wersjaSubiekta)
        {
            // Upper-casing lets input such as "gt" match the GT member, since Enum.TryParse is
            // case-sensitive by default; numeric text is also accepted by TryParse.
            string wersja = Settings.ParsePrefixValue(wersjaSubiekta).ToUpper();

            if (!Enum.TryParse(wersja, out WersjaSubiekta parsedWersjaSubiekta))
            {
                // The message quotes the raw input, before prefix parsing and upper-casing, so the
                // user sees what they configured.
                throw new ArgumentException($"Nieznana wersja subiekta: {wersjaSubiekta}");
            }

            return parsedWersjaSubiekta;
        }

        /// <summary>
        /// Gives e.g. "_5" for mapping number 5 and an empty suffix when none is set, so
        /// change-tracking objects stay separate per mapping number.
        /// </summary>
        public static string ChangesTrackerSuffix =>
            wyroznikMapowaniaKategorii.HasValue ? "_" + wyroznikMapowaniaKategorii : string.Empty;

        /// <summary>
        /// Starts from the global switch and lets a tax rule override it. Nigdy forces false,
        /// Zawsze forces true, and any other mode or a null rule keeps the global value.
        /// </summary>
        protected bool OznaczDoKSeF(RegulaPodatkowa regulaPodatkowa = null)
        {
            var oznaczDoKSeF = Settings.GetBool("ksef.rejestracja.wszystkie_zamowienia");
            if (regulaPodatkowa != null)
            {
                if (regulaPodatkowa.RejestrujWKSeF == RegulaPodatkowa.TrybRejestracjiKSeF.Nigdy)
                {
                    oznaczDoKSeF = false;
                }
                else if (regulaPodatkowa.RejestrujWKSeF == RegulaPodatkowa.TrybRejestracjiKSeF.Zawsze)
                {
                    oznaczDoKSeF = true;
                }
            }

            return oznaczDoKSeF;
        }

        /// <summary>
        /// This and the other expression-bodied option properties re-read Settings on every access,
        /// so a changed setting takes effect without recreating the object; the given member is the
        /// default.
        /// </summary>
        protected TrybZamowienZagranicznych trybZamowienZagranicznych =>
            Settings.GetEnum("tryb_zamowien_zagranicznych", TrybZamowienZagranicznych.Platnik, false);

        public string db_schema
        {
            get
            {
                return GetDbSchema();
            }
        }

        protected IdentyfikacjaKh identyfikacjaKh =>
            Settings.GetEnum("identyfikacja_kh", IdentyfikacjaKh.SYMBOL, false);

        protected RealizacjaZK_ObslugaKompletow realizacjaZK_ObslugaKompletow =>
            Settings.GetEnum("realizacja_zk_obsluga_kompletow", RealizacjaZK_ObslugaKompletow.Przepisz, false);

        protected ObslugaKompletow obsluga_kompletow =>
            Settings.GetEnum("obsluga_kompletow", ObslugaKompletow.Przepisz, false);


        protected ConfigEnums.ObslugaKaucji obsluga_kaucji =>
            Settings.GetEnum("obsluga_kaucji", ConfigEnums.ObslugaKaucji.Nie, false);

        /// <summary>
        /// Uses the caller's connection when one is passed and leaves it open. Otherwise it opens
        /// one through GetSqlSrv and disposes it before returning.
        /// </summary>
        protected ObslugaKompletow AkcjaDlaKompletu(int tw_id, SqlSrv sqlSrv = null)
        {
            if (sqlSrv != null)
            {
                return ResolveKitHandler(tw_id, sqlSrv);
            }

            using (SqlSrv connection = GetSqlSrv())
            {
                // Assigns the parameter, not the sqlSrv field, which it shadows; the field is left
                // untouched.
                sqlSrv = connection;
                return ResolveKitHandler(tw_id, sqlSrv);
            }
        }

        /// <summary>
        /// Follows the same connection rule as AkcjaDlaKompletu: a caller-supplied connection is
        /// reused and not disposed, and a self-opened one is disposed after the flag check.
        /// </summary>
        protected bool MontujKompletPrzyRealizacji(int tw_id, SqlSrv sqlSrv = null)
        {
            if (sqlSrv != null)
            {
                return IsFlagAllowed(tw_id, sqlSrv);
            }

            using (SqlSrv connection = GetSqlSrv())
            {
                sqlSrv = connection;
                return IsFlagAllowed(tw_id, sqlSrv);
            }
        }

        protected TrybZaokraglania trybZaokraglaniaIlosci =>
            Settings.GetEnum(Constants.ZaokraglanieIlosci, TrybZaokraglania.Brak, false);

        /// <summary>
        /// Na_polowie uses Math.Round on decimal with banker's rounding, so 2.5 gives 2, 3.5 gives
        /// 4, and 2.6 gives 3. W_dol floors, so -1.5 gives -2. W_gore takes the ceiling, so 1.1
        /// gives 2. Any other mode, including Brak, returns the quantity unchanged.
        /// </summary>
        protected decimal Zaokraglij(decimal ilosc, TrybZaokraglania trybZaokraglania)
        {
            if (trybZaokraglania == TrybZaokraglania.Na_polowie)
            {
                return Math.Round(ilosc, 0);
            }

            if (trybZaokraglania == TrybZaokraglania.W_dol)
            {
                return Math.Floor(ilosc);
            }

            if (trybZaokraglania == TrybZaokraglania.W_gore)
            {
                return Math.Ceiling(ilosc);
            }

            return ilosc;
        }

        /// <summary>
        /// Yields a price-list id only when payment-method-code customer lookup is enabled and the
        /// configured number is positive; zero or a negative value yields null.
        /// </summary>
        protected int? IdCennikaPromocyjnego
        {
            get
            {
                if (Settings.GetBool("kontrahent_z_kodu_formy_platnosci"))
                {
                    int cennik_promocyjny = Settings.GetPrefixValueInt("cennik_promocyjny_num");
                    if (cennik_promocyjny > 0)
                    {
                        return cennik_promocyjny;
                    }
                }

                return null;
            }
        }

        protected ZrodloKategorii zrodloKategorii
        {
            get
            {
                // Reads the same setting as wyroznikMapowaniaKategorii. This exact text selects
                // feature-based categories, and then the numeric mapping number resolves to null
                // because the text does not parse.
                if (Settings.GetPrefixValue("numer_mapowania_kategorii_przy_tworzeniu_produktu") == "CECHA5_ROZDZIELONA")
                {
                    return ZrodloKategorii.Cechy;
                }

                return ZrodloKategorii.Grupy;
            }
        }

        protected ZnacznikAktywnosciTowaru znacznikAktywnosciTowaru =>
            Settings.GetEnum("znacznik_aktywnosci_towaru", ZnacznikAktywnosciTowaru.WWW, false);

        protected DuplikatyKontrahentow duplikatyKontrahentow
        {
            get
            {
                // Maps 0 to Blad, 1 to the newest duplicate and 2 to the oldest; any other stored
                // number falls back to Blad.
                switch (Settings.GetPrefixValueInt("subiekt_duplikaty_kontrahentow"))
                {
                    case 0: return DuplikatyKontrahentow.Blad;
                    case 1: return DuplikatyKontrahentow.UzyjNajnowszego;
                    case 2: return DuplikatyKontrahentow.UzyjNajstarszego;
                    default: return DuplikatyKontrahentow.Blad;
                }
            }
        }
        /// <summary>
        /// Backing delegates for the three instance events below; null while nobody is subscribed.
        /// </summary>
        private EventHandler sferaOpenedHandler;
        private EventHandler sferaOpeningHandler;
        private EventHandler sferaClosingHandler;
        /// <summary>
        /// Uses the same compare-and-swap loop as the static problem event, but each instance keeps
        /// its own subscriber lists.
        /// </summary>
        public event EventHandler SferaOtwarciePolaczenia
        {
            add
            {
                EventHandler eventHandler = sferaOpenedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref sferaOpenedHandler, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = sferaOpenedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref sferaOpenedHandler, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        /// <summary>
        /// Backs the "opening" notification, as distinct from the "opened" one above; it is raised
        /// through OnSferaOtwieraniePolaczenia.
        /// </summary>
        public event EventHandler SferaOtwieraniePolaczenia
        {
            add
            {
                EventHandler eventHandler = sferaOpeningHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref sferaOpeningHandler, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = sferaOpeningHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref sferaOpeningHandler, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        /// <summary>
        /// Raised through OnSferaZamknieciePolaczenia with this instance as sender.
        /// </summary>
        public event EventHandler SferaZamknieciePolaczenia
        {
            add
            {
                EventHandler eventHandler = sferaClosingHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref sferaClosingHandler, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = sferaClosingHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref sferaClosingHandler, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        #endregion
        #region dostepy do API

        /// <summary>
        /// The parameters named sqlSrv in AkcjaDlaKompletu and MontujKompletPrzyRealizacji shadow
        /// this field; those two methods never read or write it.
        /// </summary>
        public SqlSrv sqlSrv;
        /// <summary>
        /// Every argument defaults to null.
        /// </summary>
        public abstract void Init(string sfera_server = null, string sfera_baza = null, string sfera_dbuser = null,
            string sfera_dbpass = null, string sfera_operator = null, string sfera_operator_haslo = null);

        public abstract string Wersja();

        public abstract void Close();

        public abstract void Dispose();

        public abstract bool IsOpened();

        public abstract List<Broker.BrokerTypes.ProductListItem> PobierzListeTowarow(ProductFilter productFilter = null);

        public abstract Broker.BrokerTypes.Product PobierzTowar(long twId, int[] magId, ZakresSynchronizacji zakres);

        public abstract List<Broker.BrokerTypes.Product> PobierzTowary(IEnumerable<long> twIds, int[] magId,
            ZakresSynchronizacji zakres);

        public abstract int UtworzTowar(Broker.BrokerTypes.Product towar);

        public abstract string UsunDokument(int dokId);

        public abstract int AktualizujTowar(Broker.BrokerTypes.Product towar);

        public abstract int PobierzIdTowaru(string symbol);

        public abstract Broker.BrokerTypes.ProductPack PobierzKomplet(string symbol);

        public abstract string GenerujPdf(long dokId, out string numer_dokumentu);
        public abstract string GenerujPdf(OrderRelation orderRelation);

        public abstract IEnumerable<string> ZrealizujZamowienie(long dokId, bool pokazDokument,
            DateTime? data_realizacji, out List<string> warnings, Lazy<Order> order);

        internal abstract void ProcessOrder(long dokId, Order order, RegulaPodatkowa regulaPodatkowa);

        public abstract int RemoteIdToLocalId(long remote_id, string sub_id);

        public abstract long LocalIdToRemoteId(long local_id);

        public abstract void RemoteIdToDocumentNumber(
            long remote_id,
            string sub_id,
            out bool relation_exists,
            out bool is_document_cancelled,
            out string document_number);

        public abstract List<IdValuePair> PobierzKategorieProduktow();

        public abstract void InstalujSledzenieZmian();

        public abstract void UsunSledzenieZmian(bool wszystkie_wyrozniki_kategorii);

        public abstract void WyczyscMaskeProduktu(IEnumerable<int> idTw, long mask);

        public abstract void ResetujSledzenieZmian();

        public abstract IEnumerable<Customer> GetCustomers();

        public abstract IdNamePair WybierzTowarZListy();

        public abstract IEnumerable<IdNamePair> WybierzTowaryZListy();

        public abstract bool PobierzStatusWiadomosciSMS(SmsMessageTemplate smsMessageTemplate, long remote_id,
            string sub_id);

        public abstract void UstawStatusWiadomosciSMS(SmsMessageTemplate smsMessageTemplate, long remote_id,
            string sub_id);

        public abstract bool PobierzStatusWiadomosciEmail(long order_id);

        public abstract void UstawStatusWiadomosciEmail(long order_id);

        public abstract string PobierzEmailViaIdDokumentu(int order_id);

        public abstract void AnulujZamowienie(OrderRelation relation);

        public abstract void PokazTowar(long id_tw);

        public abstract IEnumerable<UploadOrdersInformationList> GetUploadOrdersInformationList();

        public abstract void SetUploadOrdersInformationList(UploadOrdersInformationList uploadOrdersInformation);

        public abstract int UsunKontrahentaWgNazwy(string NazwaSkrocona);

        public abstract int UtworzKompletNaPodstawieTowaru(string symbol, string nowy_symbol, string nowa_nazwa,
            decimal ilosc);

        public abstract IEnumerable<OrderedDictionary> PobierzKolejkeZmianTowarow();

        public abstract void Fiskalizuj(int dok_id);

        public abstract void Fiskalizuj(string dok_numer);

        public abstract void RunProductAction(ProductAction action, long tw_Id);

        public abstract Order GetDocumentAsOrder(long dok_id);

        public abstract List<IdNamePair> PobierzMagazyny();

        public abstract List<IdNamePair> PobierzKategorieDokumentow();

        public abstract List<IdNamePair> PobierzStatusyDokumentow();

        public abstract IEnumerable<DocumentListItem> GetDocumentsList(DocumentFilter filter);

        public abstract void PokazDokument(string numer);

        public abstract long? IdFakturyDetalicznejDoParagonu(long dok_id);

        public abstract string ZarejestrujWKSeF(OrderListItem order);

        public abstract IEnumerable<string> DodajZamowienie(Order zamowienie, RegulaPodatkowa regulaPodatkowa,
            out List<string> warnings, int trybDok = 1, bool pokazDokument = false);

        #endregion

        /// <summary>
        /// Returns null when warehouse mapping is switched off. When it is on, a missing stored
        /// table becomes an empty mapping. Any read or deserialization failure is rethrown with a
        /// reconfigure message that includes the inner message and keeps the original as
        /// InnerException.
        /// </summary>
        protected StockMapping stockMapping
        {
            get
            {
                if (Settings.GetBool("stock_wez_mapowanie_magazynow"))
                {
                    try
                    {
                        // Read on every access rather than cached, so each caller gets a freshly
                        // deserialized object.
                        StockMapping obj = Settings.GetObject<StockMapping>("stock_wez_mapowanie_magazynow_tabela");

                        if (obj == null)
                        {
                            obj = new StockMapping();
                        }

                        return obj;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Tabela mapowania magazynów uszkodzona. Proszę skonfigurować ją ponownie." + Environment.NewLine + ex.Message, ex);
                    }
                }

                return null;
            }
        }

        protected abstract void _PrzygotujBaze();
        public static WykrywanieTypuDokumentu wykrywanieTypuDokumentu =>
            Settings.GetEnum(Constants.WykrywanieTypuDokumentuNum, WykrywanieTypuDokumentu.Auto, false);

        /// <summary>
        /// Per-instance cache; it stays null until the first read of flagMapping.
        /// </summary>
        private FlagMapping flagMappingCache;

        protected FlagMapping flagMapping
        {
            get
            {
                // If Settings returns null, nothing is cached and the next access queries Settings
                // again.
                if (flagMappingCache == null)
                {
                    flagMappingCache = Settings.GetObject<FlagMapping>("flag_mapping");
                }

                return flagMappingCache;
            }
        }

        /// <summary>
        /// Static cache flags: the first read of wyroznikMapowaniaKategorii fixes the value for the
        /// rest of the process, and later changes to the setting are not seen.
        /// </summary>
        private static bool wyroznikLoaded;
        private static int? wyroznikValue;

        public static int? wyroznikMapowaniaKategorii
        {
            get
            {
                // Caching keys on the flag, not on the value, so a null result is remembered too
                // and Settings is read only once.
                if (!wyroznikLoaded)
                {
                    string wyroznikMapowaniaKategoriiString =
                        Settings.GetString("numer_mapowania_kategorii_przy_tworzeniu_produktu");

                    if (string.IsNullOrEmpty(wyroznikMapowaniaKategoriiString))
                    {
                        wyroznikValue = null;
                    }
                    else
                    {
                        // Non-numeric text, such as the feature-based source value, caches null.
                        wyroznikValue = int.TryParse(wyroznikMapowaniaKategoriiString, out int wyroznik)
                            ? wyroznik
                            : (int?)null;
                    }

                    wyroznikLoaded = true;
                }

                return wyroznikValue;
            }
        }

        /// <summary>
        /// Unlike the other option properties, this passes true as the third argument of GetEnum.
        /// </summary>
        protected KhSymbole khSymbole =>
            Settings.GetEnum(Constants.KhSymbole, KhSymbole.Email, true);

        private List<LocalRemoteIdPair> mapowanieKategoriiCache;

        /// <summary>
        /// Loaded lazily from WczytajMapowanieKategorii on first read; assigning a list replaces
        /// the cache, and assigning null makes the next read reload it.
        /// </summary>
        public List<LocalRemoteIdPair> mapowanieKategorii
        {
            get
            {
                if (mapowanieKategoriiCache == null)
                {
                    mapowanieKategoriiCache = WczytajMapowanieKategorii();
                }

                return mapowanieKategoriiCache;
            }
            set
            {
                mapowanieKategoriiCache = value;
            }
        }

        /// <summary>
        /// Not cached: each access deserializes the mapping again. A missing object, or one whose
        /// Items is null, yields a new empty mapping, so callers never get null.
        /// </summary>
        protected static global::IdNamePairMapping MapowanieFormPlatnosci
        {
            get
            {
                IdNamePairMapping obj = Settings.GetObject<IdNamePairMapping>("form_platnosci_mapping");

                return obj?.Items == null
                    ? new IdNamePairMapping()
                    : obj;
            }
        }

        /// <summary>
        /// Follows the same null handling as MapowanieFormPlatnosci, but reads the cash-on-delivery
        /// payment mapping.
        /// </summary>
        protected static global::IdNamePairMapping MapowanieFormPlatnosci_Pobranie
        {
            get
            {
                IdNamePairMapping obj = Settings.GetObject<IdNamePairMapping>("form_platnosci_pobranie_mapping");

                return obj?.Items == null
                    ? new IdNamePairMapping()
                    : obj;
            }
        }

        /// <summary>
        /// Passes false for the fallback, and in that mode GetDocumentDate never returns null, so
        /// reading Value here yields a date even when the setting is missing.
        /// </summary>
        public static DateTime DataWystawienia(Order order)
        {
            return GetDocumentDate(
                DatyNaDokumencie.DataWystawienia,
                order,
                false).Value;
        }

        /// <summary>
        /// Also uses the no-fallback mode: an empty setting yields today's date instead of null,
        /// although the return type stays nullable.
        /// </summary>
        public static DateTime? DataZakonczeniaDostawy(Order order)
        {
            return GetDocumentDate(
                DatyNaDokumencie.DataZakonczeniaDostawy,
                order,
                false);
        }

        /// <summary>
        /// Like the remaining date helpers, this uses the default fallback mode, so a missing or
        /// unparsable setting returns null and the document keeps its own default for this date.
        /// </summary>
        public static DateTime? DataMagazynowa(Order order)
        {
            return GetDocumentDate(
                DatyNaDokumencie.DataMagazynowa,
                order);
        }

        public static DateTime? TerminRealizacji(Order order)
        {
            return GetDocumentDate(
                DatyNaDokumencie.TerminRealizacji,
                order);
        }

        public static DateTime? TerminFakturowania(Order order)
        {
            return GetDocumentDate(
                DatyNaDokumencie.TerminFakturowania,
                order);
        }

        public static DateTime? DataOryginalu(Order order)
        {
            return GetDocumentDate(
                DatyNaDokumencie.DataOryginalu,
                order);
        }

        public static DateTime? DataPlatnosci(Order order)
        {
            return GetDocumentDate(
                DatyNaDokumencie.DataPlatnosci,
                order);
        }

        /// <summary>
        /// Starts from today's date, looks up the configured source for the given date kind, and
        /// picks it from the order: Sprzedaz takes order.date, DataPlatnosci takes the payment date
        /// or else the order date, and DataPlatnosciLubDzisiejsza takes the payment date or else
        /// today. Finally, a runtime extension registered under the same key may replace the
        /// result.
        /// </summary>
        private static DateTime? GetDocumentDate(DatyNaDokumencie data, Order order, bool fallbackInCaseOfError = true)
        {
            DateTime dataDokumentu = DateTime.Now.Date;
            // The settings key is built from the enum member formatted with a string from the
            // resource table; the same key also names the runtime extension checked below.
            string key = data.ToString(App.Resources2.StringTable.StringAt1881());
            string value = Settings.GetString(key);

            ConfigEnums.DataDokumentu dok =
                ConfigEnums.DataDokumentu.Dzisiejsza;
            // Short-circuit: for an empty value TryParse is never called, so dok keeps Dzisiejsza;
            // with fallback off, the method then carries on and returns today's date.
            if (string.IsNullOrEmpty(value) || !Enum.TryParse(value, out dok))
            {
                if (fallbackInCaseOfError)
                {
                    return null;
                }
            }
            // The order is only dereferenced in these branches or by the extension, so with the
            // Dzisiejsza source a null order is not touched here.
            if (dok == ConfigEnums.DataDokumentu.Sprzedaz)
            {
                dataDokumentu = order.date;
            }

            if (dok ==
                ConfigEnums.DataDokumentu.DataPlatnosci)
            {
                // Example: an order dated the 3rd with no payment date gives the 3rd; with a
                // payment date of the 5th it gives the 5th.
                dataDokumentu = order.payment_date ?? order.date;
            }

            if (dok ==
                ConfigEnums.DataDokumentu.DataPlatnosciLubDzisiejsza)
            {
                dataDokumentu = order.payment_date ?? DateTime.Now.Date;
            }

            // Runs after the built-in choice and receives it as input, so an extension can adjust
            // or fully override the computed date.
            if (RtExtensions.MethodExists(key))
            {
                dataDokumentu = RtExtensions.Invoke(key, order, dataDokumentu);
            }

            return dataDokumentu;
        }

        /// <summary>
        /// Builds a new array on every access: the note placeholders from DostepnePolaUwag first,
        /// then three invoice and PDF placeholders that apply only to emails.
        /// </summary>
        public static IdNamePair[] DostepnePolaEmail
        {
            get
            {
                IdNamePair[] available =
                {
                    new IdNamePair("{pobranie_fv}", "Pobranie Faktury"),
                    new IdNamePair("{subiekt_fv}", "Subiekt Faktury"),
                    new IdNamePair("{subiekt_pdf}", "Subiekt Pdf")
                };

                return DostepnePolaUwag.Concat(available).ToArray();
            }
        }

        public abstract string GenerujPdfZwrotu(RemoteOrSubId orderReturnId);

        public abstract Dictionary<RemoteOrSubId, DocumentHeaderDto> GetImportedOrderReturnIdVsDocumentName(RemoteOrSubId[] orderReturnIds);
        public abstract string DodajZwrot(RetunOrderDto returnDto, bool pokazDokument, out string[] createOrderReturnMessages);
        public abstract Dictionary<RemoteOrSubId, string> GenerujPdfZwrotow(RemoteOrSubId[] orderReturnIds);
        public abstract Task<long[]> FilterDocumentIdsByKsefRealizationAsync(long[] documentIds, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// GT and NAVIREO are constructed directly with only the license. For NEXO, the stored
        /// server and database are read only when host is null; credentials are read only when the
        /// auth-type setting is not 1, i.e. not Windows authentication.
        /// </summary>
        public static Sfera SuFactory(WersjaSubiekta wersja, License license, string host = null,
            string database = null, bool windowsAuth = false, string user = null, string password = null)
        {
            try
            {
                if (wersja == WersjaSubiekta.GT)
                {
                    return new SferaGT(license);
                }
                if (wersja == WersjaSubiekta.NAVIREO)
                {
                    return new SferaBridge.SferaConnection(license);
                }
                if (wersja == WersjaSubiekta.NEXO)
                {
                    if (host == null)
                    {
                        host = Settings.GetString(Constants.SferaServer);
                        database = Settings.GetString(Constants.SferaDatabase);
                        // An auth type of 1 means Windows authentication; any other value makes
                        // the code read a user and masked password and pass !windowsAuth, i.e.
                        // true, to PrepareLibs.
                        windowsAuth = Settings.GetInt(Constants.SferaAuthType) == 1;
                        if (!windowsAuth)
                        {
                            user = Settings.GetString(Constants.SferaDbUser);
                            password = Settings.GetStringMasked(Constants.SferaDbPass);
                        }
                    }
                    // The nexo release defaults to Nexo_11_10 when the setting is absent;
                    // PrepareLibs runs before SferaNexo is constructed, so the native libraries
                    // are ready for its constructor.
                    NexoRelease nexoVersion = Settings.GetEnum(Constants.NexoReleaseNum,
                        NexoRelease.Nexo_11_10, false);
                    NexoDllImport.NexoDllImport.PrepareLibs(nexoVersion, host, database, !windowsAuth, user, password, App.Resources2.StringTable.CachedString2122(), App.Resources2.StringTable.CachedString2123(), false);
                    return new SferaNexo(license);
                }
            }
            catch (Exception ex)
            {
                // Any exception from settings, library preparation or a constructor is wrapped
                // with this message and kept as the inner exception.
                throw new Exception("Nie wybrano wersji subiekta.", ex);
            }

            // Reached only for a version outside the three handled branches; this throw sits
            // outside the try block, so it is not wrapped.
            throw new NotImplementedException("Nieznana wersja: " + wersja);
        }

        /// <summary>
        /// Invokes the opened handlers with this instance as sender; with no subscribers the
        /// null-conditional call does nothing. Being virtual, a derived class can add work around
        /// the notification.
        /// </summary>
        protected virtual void OnSferaOtwarciePolaczenia(EventArgs ea)
        {
            sferaOpenedHandler?.Invoke(this, ea);
        }

        protected virtual void OnSferaZamknieciePolaczenia(EventArgs ea)
        {
            sferaClosingHandler?.Invoke(this, ea);
        }

        protected virtual void OnSferaOtwieraniePolaczenia(EventArgs ea)
        {
            sferaOpeningHandler?.Invoke(this, ea);
        }
        public System.Action<System.Action> WinFormsUserInterfaceThreadInvokeEx;
    }
}
