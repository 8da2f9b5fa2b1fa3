/*
 * Holds shared parts of the Sfera base class: static settings and counters, a list of remark
 * fields, the exception types the class raises, a server-parameters holder that reports missing
 * values, and a row model for order updates. Two private hooks look up an optional runtime method
 * through RtExtensions. If the method exists, they invoke it with an ExpandoObject of parameters;
 * otherwise they return a default. The two order-return methods work as a pair. One reads returns
 * whose PDF still has to reach the store and builds RemoteOrSubId keys; the other takes such keys
 * and runs an update that marks them as uploaded.
 */
using App.Erp.Sync;
using App.Resources2;
using Broker.BrokerTypes;
using SubSync2.BLL.Interfaces;
using SubSync2.BLL.Model.OrderReturn;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace SOLVONIX
{
    public abstract partial class Sfera : IDisposable, ISferaOrderReturns
    {
        /// <summary>
        /// Incremented by every ProblemZeSferaException constructor, so it counts exceptions
        /// created, whether or not they are thrown.
        /// </summary>
        public static int ProblemZeSferaCount = 0;
	    protected static bool BazaPrzygotowana=false;

        /// <summary>
        /// Pairs a field name with the label shown for it; the last entry uses the same EntityUtils
        /// constant for both.
        /// </summary>
        public static IdNamePair[] DostepnePolaUwag = new IdNamePair[]{
            new (pole: "Akwizytor"              , nazwa: "WebAPI Nazwa kontaktu"),
            new (pole: "Telefon"                , nazwa: "WebAPI Telefon"),
            new (pole: "Telefon_komorkowy"      , nazwa: "WebAPI Telefon_komorkowy"),
            new (pole: "Telefon_faksu"          , nazwa: "WebAPI Telefon_faksu"),
            new (pole: "E_mail"                 , nazwa: "WebAPI Adres e-mail"),
            new (pole: "Strona_internetowa"     , nazwa: "WebAPI Strona_internetowa"),
            new (pole: "NrID"                   , nazwa: "WebAPI Identyfikator kontaktu (NIP)"),
            new (pole: "Dostawa_Komentarz"      , nazwa: "WebAPI Dostawa Komentarz"),
            new (pole: "Dostawa_Imie"           , nazwa: "WebAPI Dostawa Imie"),
            new (pole: "Dostawa_Nazwisko"       , nazwa: "WebAPI Dostawa Nazwisko"),
            new (pole: "Dostawa_Firma"          , nazwa: "WebAPI Dostawa Firma"),
            new (pole: "Dostawa_Identyfikator"  , nazwa: "WebAPI Dostawa Identyfikator"),
            new (pole: "Dostawa_Kraj"           , nazwa: "WebAPI Dostawa Kraj"),
            new (pole: "Dostawa_Miejscowosc"    , nazwa: "WebAPI Dostawa Miejscowość"),
            new (pole: "Dostawa_Ulica"          , nazwa: "WebAPI Dostawa Ulica"),
            new (pole: "Dostawa_Nr_domu"        , nazwa: "WebAPI Dostawa Nr domu"),
            new (pole: "Dostawa_Nr_lokalu"      , nazwa: "WebAPI Dostawa Nr lokalu"),
            new (pole: "Nr_awizacji"            , nazwa: "WebAPI Numer awizacji przesyłki"),
            new (pole: EntityUtils.InpostPaymentControlMethodAttribute_Nazwa, nazwa: EntityUtils.InpostPaymentControlMethodAttribute_Nazwa),
        };
        
        ///<summary>Domyślny VAT dla produktu w wypadku błędu z jego odczytem.</summary>
        public static readonly decimal DomyslnaStawkaVAT= new(23);

        private static readonly decimal minimumTolerance = new(0.005);

        public string pdf = default;
        
        private readonly string importedReturnsSql = "Eksport-dodatkowe";
        private readonly string returnSaveTemplate = "Eksport-faktur";
        protected readonly string GetOrderReturnCorrectionDocumentIdSqlQueryTemplate = StringTable.LoadString2467();


			#region ObslugaKompletow
	    /// <summary>
	    /// When the runtime method named by StringTable.LoadString2506 exists, it gets id, server
	    /// and the current kit handler in an ExpandoObject, and the current handler is also passed
	    /// as the last argument. Otherwise the current handler is returned unchanged.
	    /// </summary>
	    private ObslugaKompletow ResolveKitHandler(int id, SqlSrv server)
	    {
		    if( RtExtensions.MethodExists(StringTable.LoadString2506()) )
		    {
			    dynamic parametry = new ExpandoObject();
			    // The invoked method sees the ExpandoObject's member names, so id goes under
			    // SqlSrv and server under db_schema exactly as written.
			    parametry.SqlSrv = id;
			    parametry.db_schema = server;
			    parametry.obslugakompletow = obsluga_kompletow;
			    return RtExtensions.Invoke<ObslugaKompletow>(StringTable.LoadString2506(), parametry, obsluga_kompletow);
		    }
		    else
		    {
			    return obsluga_kompletow;
		    }
	    }
        #endregion
        
        public class ProblemZSymbolemTowaruException : Exception { public ProblemZSymbolemTowaruException(string message) : base(message) { } }
        public class NiejednoznacznySymbolTowaruException : Exception { public NiejednoznacznySymbolTowaruException(string message) : base(message) { } }
        public class TowarZablokowanyException : Exception { public TowarZablokowanyException(string message) : base(message) { } }
        public class SymbolTowaruNieZnalezionyException : Exception { public SymbolTowaruNieZnalezionyException(string message) : base(message) { } }
        ///<summary>Błąd pojawiający się tylko w Subiekcie i Symfoniach gdy nie da się zdjąć żądanej ilości wartości z magazynu.</summary>
        public class BrakiMagazynoweException : Exception
        {
            public BrakiMagazynoweException(string message): base(message) { }
            public BrakiMagazynoweException(string message, Exception inner_exception): base(message, inner_exception) { }
        }
        ///<summary>Błąd problemu z Subiektem GT.</summary>
        public class ProblemZeSferaException : Exception 
        {
            /// <summary>
            /// Counting and notifying happen when the exception is constructed. The handler is
            /// skipped when null and otherwise receives the exception as both sender and argument.
            /// </summary>
            public ProblemZeSferaException(string message): base(message) 
            {
                ProblemZeSferaCount++;
                problemZeSferaExceptionHandler?.Invoke(this, this);
            }
            public ProblemZeSferaException(string message, Exception inner_exception): base(message, inner_exception) 
            {
                ProblemZeSferaCount++;
                problemZeSferaExceptionHandler?.Invoke(this, this);
            }
        }
        public class KSeFException : Exception
        {
            public KSeFException(string message): base(message) { }
            public KSeFException(string message, Exception inner_exception): base(message, inner_exception) { }
        }

        public class ParametrySerwera
        {
            public string serwer { get; set; }
            public string baza { get; set; }
            public bool? win_auth { get; set; }
            public string sql_user { get; set; }
            public string sql_password { get; set; }
            public string pracownik { get; set; }
            /// <summary>Hasło pracownika</summary>
            public string pracownik_haslo { get; set; }
			public string rola { get; set; }
            /// <summary>Hasło roli</summary>
            public string rola_haslo { get; set; }

            /// <summary>
            /// Returns labels of required values that are null, in a fixed order. SQL user and
            /// password are checked only when win_auth is explicitly false, not when it is null or
            /// true. Example: baza null, win_auth null, pracownik and pracownik_haslo null gives
            /// Baza, Operator, Operator hasło. rola and rola_haslo are not checked.
            /// </summary>
            public IEnumerable<string> BrakujacePola() 
            {
                var brakujace = new List<string>();
                if (serwer == null)
                    brakujace.Add("Serwer");
                if (baza == null)
                    brakujace.Add("Baza");
                if (win_auth == false)
                {
                    if (sql_user == null)
                        brakujace.Add("Użytkownik SQL");
                    if (sql_password == null)
                        brakujace.Add("Hasło SQL");
                }
                if (pracownik == null)
                    brakujace.Add("Operator");
                if (pracownik_haslo == null)
                    brakujace.Add("Operator hasło");
                return brakujace;
            }
        }

        #region Aktualizacja zamówień
        public class UploadOrdersInformationList
        {
            public bool NumerDokumentu { get; set; }
            public bool NumerNadania { get; set; }
            public string NumerDokumentuText { get; set; }
            public string NumerNadaniaText { get; set; }
            public string NumerZamowienia { get; set; }
            public string OperatorPrzesylkiText { get; set; }
            public Actions actions { get; set; }
            public string Status { get; set; }
            public int local_id { get; set; }
            public int remote_id { get; set; }
            public string sub_id { get; set; }

            /// <summary>
            /// Joins the text and id fields with the StringTable.StringAt1869 separator; the two
            /// bool flags and actions are left out.
            /// </summary>
            public override string ToString() => $"{NumerDokumentuText}{StringTable.StringAt1869()}{NumerNadaniaText}{StringTable.StringAt1869()}{NumerZamowienia}{StringTable.StringAt1869()}{OperatorPrzesylkiText}{StringTable.StringAt1869()}{Status}{StringTable.StringAt1869()}{local_id}{StringTable.StringAt1869()}{remote_id}{StringTable.StringAt1869()}{sub_id}";
            [System.ComponentModel.Browsable(false)]
            public string Index
            {
                get
                {
                    // Built on first read and cached, so later property changes do not change
                    // Index.
                    index ??= ToString().ToLower(); return index;
                }
            }

            /// <summary>
            /// The values are separate bits, so both actions OR together to 3 and can be tested
            /// with a bitwise AND.
            /// </summary>
            public enum Actions
            {
                UploadInvoiceNumber = 0b1,
                UploadTrackingNumber = 0b10,
            }

            private string index;
        }
        #endregion

        #region Filtry
		/// <summary>
		/// Without the runtime method named by StringTable.LoadString2510 the result is always
		/// true. With it, the method gets id and server in an ExpandoObject, and true is passed as
		/// the last argument.
		/// </summary>
		private static bool IsFlagAllowed(int id, SqlSrv server)
		{
			if( RtExtensions.MethodExists(StringTable.LoadString2510()) )
			{
				dynamic parametry = new ExpandoObject();
				parametry.SqlSrv = id;
				parametry.db_schema = server;
				return RtExtensions.Invoke<bool>(StringTable.LoadString2510(), parametry, true);
			}
			else
			{
				return true;
			}
		}
        #endregion
        #region OrderReturn
        public SendOrderRetrunPdfToStoreDto[] GetDataForSendOrderReturnPdfToStore()
        {
	        // Each row becomes a nullable sub id and a document id; DocumentId must convert to
	        // Int64.
	        var dokumenty = sqlSrv.Query(string.Format(TextKeys.KeyFour, db_schema, StoreIdSqlEqualParamValue)).Select(wiersz => new { subId = SqlSrv.Coalesce<string>(wiersz["SubId"], null), documentId = Convert.ToInt64(wiersz["DocumentId"]) }).ToArray();
			var noSubId = true;
	        // The first row alone decides the mode: a blank sub id there means documents are keyed
	        // by document id, otherwise by sub id. No rows returns an empty array with no further
	        // lookup.
	        if (dokumenty.Length > 0)
	        {
		        noSubId = string.IsNullOrWhiteSpace(dokumenty[0].subId);
	        }
	        else
		        return Array.Empty<SendOrderRetrunPdfToStoreDto>();

	        // Only rows matching the chosen mode are kept. Example: rows (null, 5) and (null, 7)
	        // give keys 5 and 7; rows (A, 5) and (null, 7) give only key A.
	        var ids = dokumenty.Where(document=>noSubId ? document.subId==null : document.subId!=null).Select(document=>noSubId ? (RemoteOrSubId) document.documentId : document.subId).ToArray();

	        // Each resulting key and name becomes a DTO with no correction document header.
	        return GetImportedOrderReturnIdVsDocumentName(ids).Select(nazwaKlucza => new SendOrderRetrunPdfToStoreDto(nazwaKlucza, orderReturnCorrectionDocumentHeaderDto: null)).ToArray();
        }
        
        public void MarkOrderReturnPdfAsUploadedToStore(RemoteOrSubId[] orderReturnsIds)
        {
	        // Every key is converted to long and the results are joined with the
	        // StringTable.CachedString2438 separator; an empty array gives an empty string.
	        var do_ustawienia_flagi = string.Join(StringTable.CachedString2438(), orderReturnsIds.Select(id => (long)id));
	        var subIds_identyfikacja_dokumentu_docelowego = orderReturnsIds.Select(id => id.sub_id).Where(subId => subId != null).ToArray();
	        var identyfikacja = string.Empty;
	        if (subIds_identyfikacja_dokumentu_docelowego.Length>0)
	        {
		        // Sub ids are quoted as SQL literals with inner quotes doubled, so A'B and C
		        // become ('A''B','C'). Once any sub id is present, the id list is replaced by 0.
		        identyfikacja = "(" + string.Join(",", subIds_identyfikacja_dokumentu_docelowego.Select(subId => $"'{subId.Replace("'", "''")}'")) + ")";
		        do_ustawienia_flagi = "0"; 
	        }
	        // Only an empty orderReturnsIds array gets here, since any key makes the id list
	        // non-empty.
	        if(subIds_identyfikacja_dokumentu_docelowego.Length==0 && do_ustawienia_flagi.Length==0)
                return;

	        // Schema, id list, sub id list and store filter are passed as format arguments 0 to 3.
	        sqlSrv.Execute(string.Format(
		        format: TextKeys.KeyFive,
		        db_schema,
		        do_ustawienia_flagi,
		        identyfikacja,
		        StoreIdSqlEqualParamValue
	        ));
        }
        #endregion
    }
}
