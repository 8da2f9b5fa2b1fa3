/*
 * Connects to an InsERT nexo database through the Sfera SDK and exposes it through the Sfera base
 * class, covering version lookup, PDF export and printing of documents. Init resolves connection
 * and operator credentials from its parameters or from Settings, opens a SqlSrv, prepares the
 * database and then builds three lazies. Those lazies are the Sfera handle and two sets of
 * custom-field definitions. The handle creates the connection manager and warehouse only on its
 * first use. Every business-object property and the print and export paths call lazyHandle.Value,
 * so Init must complete before any of them is used.
 */
using App.Resources2;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Konfiguracja.Storage;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Moria.Slowniki;
using InsERT.Moria.Urzadzenia;
using InsERT.Moria.Wydruki;
using InsERT.Moria.Wydruki.Enums;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Printing;
using System.Runtime.CompilerServices;
using WpfWrapper;


namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// Assigned only in Init; reading Value logs the operator in, initialises connectionManager
        /// and loads warehouse 1, so the first caller pays the connection cost and later callers
        /// reuse the same handle.
        /// </summary>
        private Lazy<Uchwyt> lazyHandle;
        private MenedzerPolaczen connectionManager;
        private AplikacjaWpfWrapper wpfApplication;
        private Magazyn warehouse;
        private DanePolaczenia connectionData;
        private bool isConnected;
        private License license;
        private List<global::IdNamePair> idNamePairs;
        private string dataSourceName;
        private IFiskalizacjaDokumentu fiscalDocumentService;
        private Lazy<IEnumerable<CustomFieldDefinition>> customFields;
        private Lazy<IEnumerable<CustomFieldDefinition>> orderCustomFields;
        private static WpfWrapperWindow wpfWrapperWindow;
        /// <summary>
        /// Static, so it is shared by every instance; Init sets it for the duration of its body and
        /// its finally clears it, so a nested or concurrent Init call while one is running returns
        /// without doing anything.
        /// </summary>
        private static bool initialized;
        private readonly string statusesQuery = StringTable.CachedString5439();
        private bool isDisposed = false;
        private string textSecondary = StringTable.CachedString5440();
        /// <summary>
        /// Runs a fresh existence check against the database on every read, testing for a user
        /// table (object type U); both custom-field lazies consult it to decide whether to read
        /// configured column names.
        /// </summary>
        private bool konfiguracja_pol_wlasnych_v2
        {
            get
            {
                return sqlSrv.ObjectExists(StringTable.CachedString5438(), SqlSrv.DbObjectType.U);
            }
        }

        public string NexoRootDir { get; private set; }

        #region propy
        /// <summary>
        /// Each property resolves its service through lazyHandle.Value on every access, so the
        /// first one touched triggers the Sfera login.
        /// </summary>
        private IAsortymenty iAsortymenty => lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
        private ISzablonyAsortymentu iSzablonyAsortymentu => lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Asortymenty.ISzablonyAsortymentu>();
        private IRodzajeAsortymentu iRodzajeAsortymentu => lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Asortymenty.IRodzajeAsortymentu>();
        private ICenniki iCenniki => lazyHandle.Value.PodajObiektTypu<InsERT.Moria.CennikiICeny.ICenniki>();
        private IPozycjeCennika iPozycjeCennika => lazyHandle.Value.PodajObiektTypu<InsERT.Moria.CennikiICeny.IPozycjeCennika>();
        private IJednostkiMiar iJednostkiMiar => lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Asortymenty.IJednostkiMiar>();
        private IStawkiVat iStawkiVat => lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Slowniki.IStawkiVat>();

        private ZrodloCech zrodloCech
        {
            get
            {
                // Maps the stored setting to a feature source: 1 to 6 pick single sources, 7
                // combines model properties and custom fields as flags, and any other value,
                // including 0 for a missing setting, falls back to ZNazw.
                int number = Settings.GetPrefixValueInt(StringTable.SK());
                if (number == 1)
                    return Sfera.ZrodloCech.ZWartosci;
                else if (number == 2)
                    return Sfera.ZrodloCech.ZUwag;
                else if (number == 3)
                    return Sfera.ZrodloCech.ZOpisow;
                else if (number == 4)
                    return Sfera.ZrodloCech.ZRozszerzonychPolWlasnych;
                else if (number == 5)
                    return Sfera.ZrodloCech.ZWlasciwosciModelu;
                else if (number == 6)
                    return Sfera.ZrodloCech.ZPolWlasnych;
                else if (number == 7)
                    return ZrodloCech.ZWlasciwosciModelu | ZrodloCech.ZPolWlasnych;
                else
                    return Sfera.ZrodloCech.ZNazw;
            }
        }
        /// <summary>
        /// Literal names used as CustomFieldDefinition names for the payment-status columns; the
        /// same name appears in both the default and the configured entries built in Init.
        /// </summary>
        private readonly string transactionDocument_paymentStatusCzesciowy = "STATUS_PŁATNOŚCI_CZĘŚCIOWY";
        private readonly string transactionDocument_paymentStatusCalkowity = "STATUS_PŁATNOŚCI_CAŁKOWITY";
        private readonly string transactionDocument_paymentStatusNieplacony = "STATUS_PŁATNOŚCI_NIEPŁACONY";
        /// <summary>
        /// Cleared only while Wersja forces the Sfera handle and restored in its finally, so it is
        /// false exactly during that call.
        /// </summary>
        private bool versionQueryActive = true;

        private readonly string remoteIdColumn = StringTable.uw();
        private readonly string settingKeyOne = StringTable.Yj();
        private readonly string lookupSqlFormat = StringTable.CachedString5441();
        private readonly string findDocumentQuery = StringTable.BAR();
        private readonly string findAssortmentIdQuery = StringTable.CachedString5443();
        private readonly string componentLinesQuery = StringTable.CachedString5444();
        private readonly string paragonLookupQuery = StringTable.CachedString5445();
    
        #endregion

        public SferaNexo(License license)
        {
            // Marks the instance as the nexo variant for the shared Sfera base logic.
            wersjaSubiekta = WersjaSubiekta.NEXO;
            this.license = license;
        }

        /// <summary>
        /// When both server and database are null, every credential, including the operator login,
        /// comes from Settings. Otherwise the parameters are used as given, and a trusted
        /// connection is chosen only when both user and password are null. Nothing connects to
        /// Sfera here; that waits for the first lazyHandle.Value.
        /// </summary>
        public override void Init(string sfera_server = null, string sfera_baza = null, string sfera_dbuser = null, string sfera_dbpass = null, string sfera_operator = null, string sfera_operator_haslo = null)
        {
            // Guards against re-entry; because the finally resets the flag, a later call after
            // completion runs the whole setup again and replaces the lazies.
            if (!initialized)
            {
                initialized = true;
                try
                {
                    bool useTrustedConnection = false;
                    isConnected = false;
                    // Example: a server and database with null user and password give a trusted
                    // connection; a user with a null password does not.
                    useTrustedConnection = sfera_dbuser == null && sfera_dbpass == null;

                    // podmiana danych logowania z parametrow na te zapisane w xml-u
                    if (sfera_server == null && sfera_baza == null)
                    {
                        sfera_server = Settings.GetString(StringTable.TB());
                        sfera_baza = Settings.GetString(StringTable.TA());
                        // The stored flag overrides whatever trust mode was derived from the
                        // parameters, and a trusted connection discards any stored user and
                        // password.
                        useTrustedConnection = Settings.GetInt(StringTable.Ss()) == 1;

                        if (!useTrustedConnection)
                        {
                            sfera_dbuser = Settings.GetString(StringTable.Ut());
                            sfera_dbpass = Settings.GetStringMasked(StringTable.UU());
                        }
                        else
                        {
                            sfera_dbuser = sfera_dbpass = null;
                        }

                        sfera_operator = Settings.GetString(StringTable.Ta());
                        sfera_operator_haslo = Settings.GetStringMasked(StringTable.CachedString5446());
                    }

                    // This plain SQL connection is used for validation, registration logging,
                    // preparation and custom-field reads, independently of the Sfera session
                    // created later.
                    sqlSrv = new SqlSrv(useTrustedConnection, sfera_dbuser, sfera_dbpass, sfera_server, sfera_baza);
                    ValidateCompanyNip();
                    // Failing to read or log the registration row is only logged and does not
                    // abort initialisation.
                    try
                    {
                        var zarejestrowanoIdCD = sqlSrv.GetRow(StringTable.CachedString5447());
                        if (zarejestrowanoIdCD != null)
                        {
                            EventLog.Write(StringTable.CachedString5448() + zarejestrowanoIdCD[StringTable.ug()] + StringTable.uH() + zarejestrowanoIdCD[StringTable.uh()] + StringTable.uH() + zarejestrowanoIdCD[StringTable.uI()] + StringTable.uH() + zarejestrowanoIdCD[StringTable.ui()], EventLog.EventType.Information);
                        }
                    }
                    catch (Exception ex)
                    {
                        EventLog.Write(ex);
                    }
                    // The delegate captures the resolved credentials, so the values chosen above
                    // are the ones used when the handle is first materialised.
                    lazyHandle = new Lazy<Uchwyt>(delegate
                    {
                        Uchwyt uchwyt = new Uchwyt();
                        connectionManager = new MenedzerPolaczen(useTrustedConnection, sfera_dbuser, sfera_dbpass, sfera_server, sfera_baza, sfera_operator, sfera_operator_haslo);
                        connectionManager.Inicjuj();
                        warehouse = connectionManager.SerwerSQL.PobierzMagazyn(1);
                        return uchwyt;
                    });
                    // Runs on the SQL connection just opened, so preparation does not open a
                    // second connection.
                    PrzygotujBaze(sqlSrv);

                    if (Settings.GetBool(StringTable.sQ()))
                    {
                        InstalujSledzenieZmian();
                    }

                    // Evaluated on first Value, not here. It starts from three defaults whose
                    // index is the DokumentyKolumny enum name, and configured entries are added
                    // only when the configuration table exists and its first returned column is
                    // non-null.
                    customFields = new Lazy<IEnumerable<CustomFieldDefinition>>(delegate
                    {
                        IEnumerable<CustomFieldDefinition> enumerable = new CustomFieldDefinition[3]
                        {
                            new CustomFieldDefinition(transactionDocument_paymentStatusCzesciowy, DokumentyKolumny.StatusPlatnosciCzesciowaSprzedazy.ToString()),
                            new CustomFieldDefinition(transactionDocument_paymentStatusCalkowity, DokumentyKolumny.StatusPlatnosciCalkowitaSprzedazy.ToString()),
                            new CustomFieldDefinition(transactionDocument_paymentStatusNieplacony, DokumentyKolumny.StatusPlatnosciNieplaconaSprzedazy.ToString())
                        };
                        // A missing table skips the query entirely, so the defaults stand alone.
                        if (konfiguracja_pol_wlasnych_v2)
                        {
                            SqlSrv.DaneOWierszuTabeli dane = default(SqlSrv.DaneOWierszuTabeli);
                            try
                            {
                                // If the column is missing, this catch leaves the struct at its
                                // default. Column1 is then null, and only the
                                // built-in defaults are returned.
                                dane = sqlSrv.ExecTableRow(StringTable.Bal(), new string[1] { StringTable.AA() });
                            }
                            catch (SqlException ex3) when (SqlSrv.IsExceptionColumnNotFound(ex3))
                            {
                                dane = default(SqlSrv.DaneOWierszuTabeli);
                            }
                            if (dane.Column1 != null)
                            {
                                IEnumerable<CustomFieldDefinition> enumerable2 = new CustomFieldDefinition[3]
                                {
                                    new CustomFieldDefinition(transactionDocument_paymentStatusCzesciowy, (string)dane.Column1),
                                    new CustomFieldDefinition(transactionDocument_paymentStatusCalkowity, (string)dane.Column2),
                                    new CustomFieldDefinition(transactionDocument_paymentStatusNieplacony, (string)dane.Column3)
                                };
                                // Configured entries come first in the result, followed by the
                                // defaults, and any entry with a null Name or Index is dropped, so
                                // a null Column2 or Column3 removes just that configured entry.
                                enumerable = from t in enumerable2.Concat(enumerable)
                                             where t.Name != null && t.Index != null
                                             select t;
                            }
                        }
                        return enumerable;
                    });
                    // Same pattern as customFields but with four defaults whose indexes are the
                    // fixed strings 42 to 45. The configured set is keyed by different names:
                    // componentLinesQuery appears only when configured, while paragonLookupQuery
                    // appears only among the defaults.
                    orderCustomFields = new Lazy<IEnumerable<CustomFieldDefinition>>(delegate
                    {
                        IEnumerable<CustomFieldDefinition> enumerable = new CustomFieldDefinition[4]
                        {
                            new CustomFieldDefinition(lookupSqlFormat, 42.ToString()),
                            new CustomFieldDefinition(findDocumentQuery, 43.ToString()),
                            new CustomFieldDefinition(findAssortmentIdQuery, 44.ToString()),
                            new CustomFieldDefinition(paragonLookupQuery, 45.ToString())
                        };
                        if (konfiguracja_pol_wlasnych_v2)
                        {
                            SqlSrv.DaneOWierszuTabeli dane = default(SqlSrv.DaneOWierszuTabeli);
                            try
                            {
                                // Requests four columns; a missing column is turned into an empty
                                // struct by the filter below, which leaves only the defaults.
                                dane = sqlSrv.ExecTableRow(StringTable.Bal(), new string[4] { StringTable.Nw(), StringTable.CiG(), StringTable.AA(), StringTable.AB() });
                            }
                            catch (SqlException ex4) when (SqlSrv.IsExceptionColumnNotFound(ex4))
                            {
                                dane = default(SqlSrv.DaneOWierszuTabeli);
                            }
                            if (dane.Column1 != null)
                            {
                                IEnumerable<CustomFieldDefinition> enumerable2 = new CustomFieldDefinition[4]
                                {
                                    new CustomFieldDefinition(componentLinesQuery, (string)dane.Column1),
                                    new CustomFieldDefinition(lookupSqlFormat, (string)dane.Column2),
                                    new CustomFieldDefinition(findDocumentQuery, (string)dane.Column3),
                                    new CustomFieldDefinition(findAssortmentIdQuery, (string)dane.Column4)
                                };
                                // As above, configured entries precede the defaults and null names
                                // or indexes are filtered out.
                                enumerable = from t in enumerable2.Concat(enumerable)
                                             where t.Name != null && t.Index != null
                                             select t;
                            }
                        }
                        return enumerable;
                    });
                }
                catch (RestartRequiredException)
                {
                    // Restart requests propagate unchanged and skip the connection-closing step
                    // below.
                    throw;
                }
                catch (Exception ex)
                {
                    // May throw its own wrapping exception, in which case
                    // OnSferaZamknieciePolaczenia is not reached; otherwise the connection is
                    // closed and the original exception rethrown.
                    RethrowTypeInitError(ex);
                    OnSferaZamknieciePolaczenia(null);
                    throw;
                }
                finally
                {
                    // Runs on success and failure alike, so a failed Init can be retried.
                    initialized = false;
                }
            }
        }

        internal static void RethrowTypeInitError(Exception ex)
        {
            // Acts only on TypeInitializationException whose full details contain a specific
            // marker text. It then throws a new exception carrying a fixed message and the
            // original as inner; in every other case it returns silently and the caller continues.
            if (ex is TypeInitializationException)
            {
                string aZ = StringTable.CachedString5449();
                if (ExceptionHelpers.GetExceptionDetails(ex, false).IndexOf(aZ) >= 0)
                {
                    string message = StringTable.CachedString5450();
                    throw new Exception(message, ex);
                }
            }
        }

        /// <summary>
        /// Static, and a no-op once Sfera.BazaPrzygotowana is set. With no connection supplied it
        /// opens a temporary SqlSrv and disposes it afterwards; a supplied connection is used and
        /// left open for its owner.
        /// </summary>
        public static void PrzygotujBaze(SqlSrv _sqlSrv = null)
        {
            if (Sfera.BazaPrzygotowana)
            {
                return;
            }
            if (_sqlSrv == null)
            {
                using (SqlSrv sqlSrv = new SqlSrv())
                {
                    EnsureDatabaseObjects(sqlSrv);
                }
            }
            else
            {
                EnsureDatabaseObjects(_sqlSrv);
            }
        }

        protected override void _PrzygotujBaze()
        {
            // Called without a connection, so unless the database is already prepared a temporary
            // SqlSrv is opened.
            PrzygotujBaze();
            // The runtime extension is optional; it is invoked with this instance and false only
            // when a method with that name is registered.
            if (RtExtensions.MethodExists(StringTable.CachedString5451()))
            {
                RtExtensions.Invoke<bool>(StringTable.CachedString5451(), this, false);
            }
        }

        public override string Wersja()
        {
            try
            {
                // Forcing the handle makes sure the Sfera session exists before the version is
                // derived.
                versionQueryActive = false;
                Uchwyt uchwyt = lazyHandle.Value;
                // publiczny interfejs Sfery nie daje możliwości odczytania szczegółowych informacji o wersji wobec czego używamy "workaround-u" czyli odczytujemy informację z katalogu instalacji
                return NexoRootDir.Split('\\').Last();
            }
            finally
            {
                // Restores the flag even if creating the handle throws.
                versionQueryActive = true;
            }
        }

        /// <summary>
        /// Metoda generuje wydruk (PDF) dokumentu o podanym ID
        /// </summary>
        public override string GenerujPdf(long dokId, out string numer_dokumentu)
        {
            try
            {
                // Any matching failure below is logged and replaced by a new exception with a
                // fixed message and no inner exception, so the details survive only in the event
                // log.
                return ExportDocumentPdf(dokId, out numer_dokumentu);
            }
            catch (Exception ex)
            {
                // Checks both the inner and the outer message for the marker text; all other
                // exceptions are rethrown with their original stack.
                if (ex.InnerException?.Message?.Contains(StringTable.CachedString5452()) == true || ex.Message.Contains(StringTable.CachedString5452()))
                {
                    EventLog.Write(ex);
                    throw new Exception(StringTable.CachedString5453());
                }
                else
                {
                    throw;
                }
            }
        }

        public override string GenerujPdf(OrderRelation relation)
        {
            // A relation without a document id cannot be exported; the document number produced by
            // the export is discarded.
            if (!relation.DS_Id.HasValue)
            {
                throw new Exception(StringTable.CachedString5454());
            }
            return GenerujPdf(relation.DS_Id.Value, out string _);
        }

        /// <summary>
        /// Loads the document by id, possibly swaps it for a related document, and exports it as a
        /// PDF to a temp subfolder named after its full signature. Before returning it renames the
        /// file with a random suffix and returns that path.
        /// </summary>
        string ExportDocumentPdf(long dokId, out string numer_dokumentu)
        {
            EventLog.Write(StringTable.CachedString5455() + dokId + StringTable.TextItem20(), EventLog.EventType.Information);
            IDokumenty instancja = lazyHandle.Value.PodajObiektTypu<IDokumenty>();
            // Filters across all documents through the Sfera data set to find the one with this
            // id.
            Dokument dokument = instancja.Dane.Wszystkie().FirstOrDefault((Dokument item) => item.Id == dokId);
            if (dokument == null)
            {
                throw new Exception(StringTable.CachedString5457() + dokId + StringTable.TextItem20());
            }
            // For the two symbols tested here, the first related FZ document whose symbol is not
            // APF is exported instead; if there is none, the original document is kept.
            if (dokument.Symbol == StringTable.aav() || dokument.Symbol == StringTable.UB())
            {
                Dokument relatedDocument = (from item in dokument.PodajPowiazaneDokumenty(TypDokumentu.FZ)
                                      where item.Symbol != "APF"
                                      select item).FirstOrDefault();
                if (relatedDocument != null)
                {
                    dokument = relatedDocument;
                }
            }
            var numer_dok = dokument.NumerWewnetrzny.PelnaSygnatura;
            numer_dokumentu = numer_dok;
            // Each run of invalid file-name characters becomes the separator, e.g. a signature
            // with a slash such as A/1 becomes two segments joined by that separator.
            numer_dok = string.Join(StringTable.Us(), numer_dok.Split(Path.GetInvalidFileNameChars()));
            string exportDirectory = Path.Combine(Path.GetTempPath(), StringTable.CachedString5458());
            string pdfPath = Path.Combine(exportDirectory, numer_dok) + StringTable.CachedString5459();
            // Removing a stale file first makes the existence check after Eksport prove that this
            // export produced the file.
            if (System.IO.File.Exists(pdfPath))
            {
                System.IO.File.Delete(pdfPath);
            }
            if (dokument == null)
            {
                throw new Exception(StringTable.CachedString5460());
            }
            Directory.CreateDirectory(exportDirectory);
            IWydruki printouts = lazyHandle.Value.PodajObiektTypu<IWydruki>();

            InsERT.Moria.Wydruki.Enums.TypWzorcaWydruku typWzorca;
            // Supplies the template type for Utworz and an optional template name that overrides
            // the default choice below.
            GetPrintTemplate(dokument, out string templateName, out typWzorca);

            using (IWydruk printout = printouts.Utworz(typWzorca))
            {
                printout.ObiektDoWydruku = dokument;
                // A configured printer must be among the printout's available printers, otherwise
                // the export fails with the printer name in the message.
                if (!string.IsNullOrWhiteSpace(Settings.GetString(StringTable.ajG())))
                {
                    string printerName = Settings.GetString(StringTable.ajG());
                    EventLog.Write(string.Concat(StringTable.CachedString5461(), printerName, StringTable.TextItem20()), EventLog.EventType.Information);
                    IDrukarka iDrukarka = printout.ParametryDrukowania.ListaDostepnychDrukarek.Where((IDrukarka t) => t.Nazwa == printerName).FirstOrDefault();
                    if (iDrukarka == null)
                    {
                        throw new Exception(string.Concat(StringTable.CachedString5462(), printerName, StringTable.TextItem20()));
                    }
                    printout.ParametryDrukowania.DrukarkaWybrana = iDrukarka;
                }
                // Default choice is the first available template that is generic, a label or a
                // report, or that matches the requested type; when the requested type is
                // ListaWartosciowa, any available template qualifies.
                WzorzecWydruku template = printout.ParametryDrukowania.DostepneWzorce.Where((WzorzecWydruku t) => (t.Rodzaj == InsERT.Moria.Wydruki.Enums.TypWzorcaWydruku.DowolnyDokument || typWzorca == InsERT.Moria.Wydruki.Enums.TypWzorcaWydruku.ListaWartosciowa || t.Rodzaj == InsERT.Moria.Wydruki.Enums.TypWzorcaWydruku.Etykieta || t.Rodzaj == InsERT.Moria.Wydruki.Enums.TypWzorcaWydruku.Raport || t.Rodzaj == typWzorca) && t.Dostepny).FirstOrDefault();
                // A configured name replaces the default with a case-insensitive match among
                // available templates, and a missing match throws with the name and type instead
                // of falling back.
                if (!string.IsNullOrEmpty(templateName))
                {
                    EventLog.Write(string.Concat(StringTable.CachedString5463(), templateName, StringTable.TextItem20()), EventLog.EventType.Information);
                    template = printout.ParametryDrukowania.DostepneWzorce.Where((WzorzecWydruku t) => t.Nazwa.ToUpper() == templateName.ToUpper() && t.Dostepny).FirstOrDefault();
                    if (template == null)
                    {
                        throw new Exception(string.Concat(StringTable.CachedString5464(), templateName, StringTable.CachedString5465(), typWzorca.ToString(StringTable.Se()), StringTable.ya(), ((int)typWzorca).ToString(), StringTable.CachedString5466()));
                    }
                }
                if (template == null)
                {
                    throw new Exception(StringTable.CachedString5467());
                }
                printout.ParametryDrukowania.WybranyWzorzec = template;
                printout.ParametryDrukowania.NazwaDokumentuUzytkownika = numer_dok;
                printout.ParametryDrukowania.SciezkaEksportu = exportDirectory;
                printout.ParametryDrukowania.FormatEksportu = StringTable.CachedString5468();
                // Export settings point the output at exportDirectory under numer_dok, so the
                // expected file is pdfPath.
                printout.ParametryDrukowania.DrukujWszystkie = true;
                printout.Eksport();
                // A missing file after Eksport is reported with the printout's error list joined
                // into the message.
                if (!System.IO.File.Exists(pdfPath))
                {
                    throw new Exception(string.Format(StringTable.CachedString5469(), dokument.NumerWewnetrzny.PelnaSygnatura, string.Join(StringTable.yJ(), printout?.PobierzListeBledow())));
                }
                // Renames to numer_dok plus the separator and four random characters, so the next
                // export of the same document deletes only the base name and earlier returned
                // files remain in place.
                string uniquePdfPath = Path.Combine(exportDirectory, string.Concat(numer_dok, StringTable.Us(), Helper.CreateRandomString(4))) + StringTable.CachedString5459();
                System.IO.File.Move(pdfPath, uniquePdfPath);
                pdfPath = uniquePdfPath;
            }
            return pdfPath;
        }

        #region DrukowanieDokumentowObslugi

        /// <summary>
        /// Prints the document on the default printer using the same template choice as
        /// ExportDocumentPdf. Every failure is logged and swallowed, so callers get no signal that
        /// printing failed.
        /// </summary>
        private void PrintDocument(Dokument dokument)
        {
            try
            {
                string text;
                InsERT.Moria.Wydruki.Enums.TypWzorcaWydruku typWzorca;
                EventLog.Write(StringTable.CachedString5470() + dokument.NumerWewnetrzny.PelnaSygnatura + StringTable.TextItem20(), EventLog.EventType.Information);
                IWydruki instancja = lazyHandle.Value.PodajObiektTypu<IWydruki>();
                GetPrintTemplate(dokument, out text, out typWzorca);
                using (IWydruk obj = instancja.Utworz(typWzorca))
                {
                    obj.ObiektDoWydruku = dokument;
                    // Same default rule as the export path: generic, label, report or matching
                    // templates, or any available one for ListaWartosciowa.
                    WzorzecWydruku wzorzecWydruku = obj.ParametryDrukowania.DostepneWzorce.Where((WzorzecWydruku t) => (t.Rodzaj == InsERT.Moria.Wydruki.Enums.TypWzorcaWydruku.DowolnyDokument || typWzorca == InsERT.Moria.Wydruki.Enums.TypWzorcaWydruku.ListaWartosciowa || t.Rodzaj == InsERT.Moria.Wydruki.Enums.TypWzorcaWydruku.Etykieta || t.Rodzaj == InsERT.Moria.Wydruki.Enums.TypWzorcaWydruku.Raport || t.Rodzaj == typWzorca) && t.Dostepny).FirstOrDefault();
                    if (!string.IsNullOrEmpty(text))
                    {
                        EventLog.Write(StringTable.CachedString5463() + text + StringTable.TextItem20(), EventLog.EventType.Information);
                        // A named template must match case-insensitively and be available,
                        // otherwise the exception below is logged by the catch.
                        wzorzecWydruku = obj.ParametryDrukowania.DostepneWzorce.Where((WzorzecWydruku t) => t.Nazwa.ToUpper() == text.ToUpper() && t.Dostepny).FirstOrDefault();
                        if (wzorzecWydruku == null)
                        {
                            throw new Exception(string.Concat(StringTable.CachedString5464(), text, StringTable.CachedString5465(), typWzorca.ToString(StringTable.Se()), StringTable.ya(), ((int)typWzorca).ToString(), StringTable.CachedString5466()));
                        }
                    }
                    if (wzorzecWydruku == null)
                    {
                        throw new Exception(StringTable.CachedString5467());
                    }
                    obj.ParametryDrukowania.WybranyWzorzec = wzorzecWydruku;
                    // Prints through the printout's selected printer, as nothing here chooses one.
                    obj.Drukuj(true);
                }
            }
            catch (Exception e)
            {
                // Logging here replaces propagation; the exception does not leave this method.
                EventLog.Write(e, StringTable.CachedString5471());
            }
        }
        #endregion
    }
}
