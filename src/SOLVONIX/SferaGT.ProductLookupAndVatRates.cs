/*
 * Looks up and creates Subiekt records for one-time customers, products, VAT rates and product
 * groups, using SQL through `sqlSrv` and the object model in `Subiekt.Value`.
 * `DodajKontrahentaJednorazowego` fills and saves a one-time contractor, turning region and
 * country codes into ids with `FindVoivodeshipId` and `PobierzKraj`. Both product-id methods and
 * the symbol lookups pick their search column from the `ParamTowarSymbol` setting.
 * `PobierzStawkeVat` chooses a VAT rate from a `RegulaPodatkowa` and the position, using
 * `FindOrCreateVatRate` or `FindVatRateByValue`. `FindOrCreateVatRate` and `ZnajdzDodajKategorie`
 * can insert rows, each in a transaction that then copies the row id into its IdSubiekt column.
 */
using Broker.BrokerTypes;
using InsERT;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        #region Metody pomocnicze prywatne


        /// <summary>
        /// Pobiera id województwa z bazy danych
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private int? FindVoivodeshipId(string code)
        {
            // A null or empty code returns null, so the contractor's voivodeship is left empty;
            // any non-empty code must match a row or the method throws.
            if (!string.IsNullOrEmpty(code))
            {
                var voivodeshipId = sqlSrv.GetValue<int>("SELECT ks_Id FROM KsWojewodztw WHERE [ks_Kod] = " + SqlSrv.Escape(code));
                // A lookup result of 0 counts as no match and raises an exception instead of
                // returning 0.
                if (voivodeshipId == 0)
                {
                    throw new Exception("Nie znaleziono oddziału województwa o kodzie " + code + ".");
                }

                return voivodeshipId;
            }

            return null;
        }

        /// <summary>
        /// Pobiera id kraju z bazy danych
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        protected int PobierzKraj(Customer customer)
        {
            // Starting at -1 means that if the first query throws, the swallowed exception leaves
            // a non-positive value, which still triggers the second lookup.
            var countryId = -1;
            try
            {
                // The code is tried first against ks_Symbol and then against ks_Symbol1. The
                // second query runs when the first throws or returns 0.
                countryId = sqlSrv.GetValue<int>(string.Format("SELECT ks_Id From KsKraje WHERE ks_Symbol = {0}",
                                                               SqlSrv.Escape(customer.country_iso_code)));
            }
            catch { }
            if (countryId <= 0)
            {
                try
                {
                    countryId = sqlSrv.GetValue<int>(string.Format("SELECT ks_Id From KsKraje WHERE ks_Symbol1 = {0}",
                                                                   SqlSrv.Escape(customer.country_iso_code)));
                }
                catch { }
            }
            // Exceptions from both queries are swallowed, so when neither column matches, only
            // this message reaches the caller.
            if (countryId <= 0)
            {
                throw new Exception("Nie znaleziono oddziału kraju o kodzie " + customer.country_iso_code +
                                    " w ustawieniach sprzedaży w subiekcie.");
            }

            return countryId;
        }



        #endregion

        #region Metody

        /// <summary>
        /// Metoda dodaje kontrahenta jednorazowego
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public int DodajKontrahentaJednorazowego(Customer customer)
        {
            // `step` and `value` are updated before each assignment so the catch block can report
            // which property failed and what value was being set.
            var step = "nie określono";
            dynamic value = null;
            var contractorId = -1;
            try
            {
                var manager = Subiekt.Value.KontrahenciManager;
                step = "dodanie kontrahenta jednorazowego";
                var contractor = manager.DodajKontrahentaJednorazowego();
                // With no company name, the first and last names are joined with a space; if only
                // the first name "A" is given, the result is "A " with a trailing space.
                var name = customer.name;
                if (string.IsNullOrEmpty(name))
                {
                    name = customer.first_name + " " + customer.last_name;
                }

                step = "Ustawienie nazwy(skróconej) kontrahenta jednorazowego";
                // The chained assignment also stores the value for the error report; the short
                // name gets `Truncate(50)` while `NazwaPelna` below keeps the whole text.
                contractor.Nazwa = value = name.Truncate(50);
                step = "Ustawienie nazwy kontrahenta jednorazowego";
                contractor.NazwaPelna = value = name;
                step = "Ustawienie NIP kontrahenta jednorazowego";
                contractor.NIP = value = customer.vat_id;
                step = "Ustawienie ulicy kontrahenta jednorazowego";
                contractor.Ulica = value = customer.address;
                step = "Ustawienie numeru domu kontrahenta jednorazowego";
                // A null building or apartment number is written as an empty string, while other
                // address fields are passed through as they are.
                contractor.NrDomu = value = (customer.building_number ?? "");
                step = "Ustawienie numeru lokalu kontrahenta jednorazowego";
                contractor.NrLokalu = value = (customer.apartment_number ?? "");
                step = "Ustawienie wojewodztwa kontrahenta jednorazowego";
                // `FindVoivodeshipId` throws for an unknown code, and the catch below rewraps that
                // error with this step's description.
                contractor.Wojewodztwo = value = FindVoivodeshipId(customer.voivodeship);
                step = "Ustawienie kodu pocztowego kontrahenta jednorazowego";
                contractor.KodPocztowy = value = customer.postcode;
                step = "Ustawienie miejscowosci kontrahenta jednorazowego";
                contractor.Miejscowosc = value = customer.city;
                // A country is set only when an ISO code is given; `PobierzKraj` throws if neither
                // symbol column matches it.
                if (!string.IsNullOrEmpty(customer.country_iso_code))
                {
                    step = "Ustawienie kraju kontrahenta jednorazowego";
                    contractor.Panstwo = value = PobierzKraj(customer);
                }

                // A phone entry is added only for a non-blank number; it gets type 0, name
                // "telefon1" and is marked primary.
                if (!string.IsNullOrWhiteSpace(customer.phone))
                {
                    var phones = contractor.Telefony;
                    step = "Ustawienie telefonu 1 kontrahenta jednorazowego";
                    // `value` is set before `Dodaj` so a failure while adding reports the phone
                    // number.
                    value = customer.phone;
                    KhTelefon phone = phones.Dodaj(customer.phone);
                    step = "Ustawienie rodzaju telefonu 1 kontrahenta jednorazowego";
                    phone.Rodzaj = value = (dynamic)0;
                    step = "Ustawienie nazwy telefon 1 kontrahenta jednorazowego";
                    phone.Nazwa = value = "telefon1";
                    step = "Ustawienie: telefon 1 jest podstawowy kontrahenta jednorazowego";
                    phone.Podstawowy = value = true;
                }

                // A failure while setting the email is swallowed, so the contractor is saved
                // without it and `step` is not updated.
                try
                {
                    contractor.Email = customer.email;
                }
                catch
                {
                    //ignored
                }

                step = "Zapisanie kontrahenta jednorazowego do bazy";
                // `value` is cleared so a failure during save reports null, not the last field
                // set.
                value = null;
                contractor.Zapisz();
                // The id is read after `Zapisz` and before `Zamknij` closes the contractor object.
                contractorId = contractor.Identyfikator;
                contractor.Zamknij();
            }
            catch (Exception ex)
            {
                // The rethrown message combines step, value and the value's runtime type, for
                // example "… Ustawienie NIP kontrahenta jednorazowego. Wielkość dodawana:
                // 123(System.String) …", with the original exception kept as the inner exception.
                throw new Exception(
                                    "Wystąpił wyjątek: " + step + ". Wielkość dodawana: " + value + "(" +
                                    (value?.GetType()?.ToString() ?? "null") + "). Metoda: " + ex.Message, ex);
            }

            return contractorId;
        }

        /// <summary>
        /// Metoda pobiera id towaru w zależności od indeksu Asysty TW_IdSubiekta, symbolu
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public int PobierzIdTowaru(OrderPosition item)
        {
            // The symbol lookup throws for a blank, missing, ambiguous or blocked product, so the
            // code below runs only with a valid id.
            var productId = PobierzIdTowaru(item.symbol);
            // The rate check runs only for shipping and linear-discount positions, and only when
            // the `UzywajSymboluZTworzeniaSztucznegoIndeksu` setting is on.
            if (Settings.GetBool("UzywajSymboluZTworzeniaSztucznegoIndeksu") &&
                item.type is OrderPosition.PositionType.Shipping or OrderPosition.PositionType.RabatLiniowy)
            {
                // Joins the product to its rate rows with `tws_Typ` 0 or null, keeping only rates
                // equal to the position's `vat_rate` for this product id.
                var row = sqlSrv.GetRow("SELECT TW_IdSubiekt, TW_Symbol, TW_Id, stp_StawkaProcentowa, s.st_StId " +
                                        "FROM vwTowar t LEFT JOIN tw_Stawka tws ON t.tw_id = tws.tws_IdTowar " +
                                        "LEFT JOIN tw_StawkaPodatku s ON tws_IdStawka = s.stp_StId " +
                                        "WHERE (tws_Typ = 0 OR tws_Typ is null) AND s.stp_StawkaProcentowa = " +
                                        Helper.DecimalToString(item.Price.vat_rate) + " AND tw_IdSubiekt = " + productId);
                // When no row matches, `row` is null and every `Coalesce` below yields its
                // default.
                var subiektSymbol = SqlSrv.Coalesce<string>(row?["TW_Symbol"], null);
                int vatId = SqlSrv.Coalesce<int>(row?["stp_StawkaProcentowa"], 0);
                // A missing `st_StId` defaults to -1 and is mapped to 0, so 0 here means no rate
                // matched the position's rate.
                int actualVatId = SqlSrv.Coalesce<int>(row?["st_StId"], -1) == -1 ? 0 : SqlSrv.Coalesce<int>(row?["st_StId"], 0);
                var assistIndex = SqlSrv.Coalesce<string>(row?["TW_Id"], null);
                var subiektId = SqlSrv.Coalesce<string>(row?["TW_IdSubiekt"], null);

                // With no matching rate, only a warning is logged and the id from the symbol
                // lookup is returned unchanged.
                if (actualVatId == 0)
                {
                    EventLog.Write($"Wykryto towar z indeksem otwegi {item.symbol}, dla " +
                                   $"którego nie znaleziono stawki odpowiadającej stawce {item.Price.vat_rate.Normalize()}. " +
                                   $"Co oznacza że pozycję uznano za towar niepowiązany z indeksem asysty, czyli standardowy towar o indeksie subiekta {subiektSymbol} ze stawką {item.Price.vat_rate.Normalize()}.",
                                   EventLogEntryType.Warning);
                } 

                // Jeżeli stawki nie zgadzają się
                else if (actualVatId != vatId)
                {
                    // Logged as information; the branch then overwrites `productId` with
                    // `actualVatId` before returning.
                    EventLog.Write($"Wykryto towar o indeksie asysty {assistIndex}, IdSubiekt {subiektId} gdzie stawka vat indeksu nie odpowiada stawce " +
                                   $"przypisanej w subiekcie, stawka przypisana w subiekcie {subiektSymbol}, pozycji ze stawką {item.Price.vat_rate.Normalize()}. "+
                                   $"Priorytet otrzymał indeks Subiekta.",
                                   EventLog.EventType.Information);
                    productId = actualVatId;
                }
            }

            return productId;
        }

        /// <summary>
        /// Pobiera id towaru w zależności od indeksu Asysty TW_IdSubiekta, symbolu
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        /// <exception cref="ProblemZSymbolemTowaruException"></exception>
        /// <exception cref="SymbolTowaruNieZnalezionyException"></exception>
        /// <exception cref="NiejednoznacznySymbolTowaruException"></exception>
        /// <exception cref="TowarZablokowanyException"></exception>
        public override int PobierzIdTowaru(string symbol)
        {
            // A null or whitespace symbol is rejected before any query runs.
            if (string.IsNullOrWhiteSpace(symbol))
            {
                throw new ProblemZSymbolemTowaruException("Symbol produktu nie istnieje.");
            }

            List<OrderedDictionary> rows = new List<OrderedDictionary>();
            string query = "";
            // In "Symbol" mode a symbol longer than 20 characters is rejected before querying; a
            // 21-character symbol throws here.
            if (Settings.GetString("ParamTowarSymbol") == "Symbol")
            {
                if (symbol.Length > 20)
                {
                    throw new ProblemZSymbolemTowaruException("Produkt: '" + symbol +
                                                              "' ma symbol dłuższy niż 20 znaków.");
                }
            }

            // The setting's text is used directly as the column name, while the symbol value is
            // escaped; only "EAN" is mapped to a different column.
            if (Settings.GetString("ParamTowarSymbol") != "EAN")
            {
                query =
                    $"SELECT TW_IDSubiekt, tw_Zablokowany FROM vwTowar WHERE {Settings.GetString("ParamTowarSymbol")} = {SqlSrv.Escape(symbol)}";
            }
            else
            {
                // The interpolated constant produces the column name `tw_PlU_Kod`.
                query = $"SELECT TW_IDSubiekt, tw_Zablokowany FROM vwTowar WHERE {"tw_PlU_Kod"} = {SqlSrv.Escape(symbol)}";
            }

            rows = sqlSrv.Query(query);
            // Zero rows means not found; more than one means ambiguous, and the message reports
            // the count (for example 3).
            if (rows.Count == 0)
            {
                throw new SymbolTowaruNieZnalezionyException(string.Format("Symbol towaru {0} nie istnieje.", symbol));
            }

            if (rows.Count > 1)
            {
                throw new NiejednoznacznySymbolTowaruException(
                                                               string.Format(
                                                                             "Nie można rozpoznać jednoznacznie towaru o symbolu {0}. Istnieje {1} towarów o tym symbolu.",
                                                                             symbol, rows.Count));
            }

            // Columns are read by position and follow the SELECT order: 0 is the id and 1 is the
            // blocked flag.
            var num = Convert.ToInt32(rows.First()[0]);
            var flag = Convert.ToBoolean(rows.First()[1]);
            // A blocked product throws even though its symbol is unique.
            if (flag)
            {
                throw new TowarZablokowanyException("Towar o IdTowaru = " + num + ", symbol '" + symbol +
                                                    "', jest zablokowany.");
            }

            return num;
        }

        /// <summary>
        /// Metoda sprawdza czy towar istnieje po symbolu towaru
        /// </summary>
        /// <param name="symbol">Symbol towaru</param>
        /// <returns></returns>
        public bool CzyTowarIstnieje(string symbol)
        {
            var rows = new List<OrderedDictionary>();
            // Uses the same column choice as `PobierzIdTowaru(string)` but skips the blank and
            // length checks.
            if (Settings.GetString("ParamTowarSymbol") != "EAN")
            {
                rows = sqlSrv.Query(string.Format("SELECT TW_IDSubiekt FROM vwTowar WHERE {0} = {1}",
                                                  Settings.GetString("ParamTowarSymbol"), SqlSrv.Escape(symbol)));
            }
            else
            {
                rows = sqlSrv.Query(string.Format("SELECT TW_IDSubiekt FROM vwTowar WHERE tw_PlU_Kod = {0}",
                                                  SqlSrv.Escape(symbol)));
            }

            // True for one or more rows, so ambiguous and blocked products also count as existing.
            return rows.Count > 0;
        }

        /// <summary>
        /// Metoda pobiera symbol towaru ze sklepu na podstawie indeksu towaru
        /// </summary>
        /// <param name="storeProductSymbol"></param>
        /// <returns></returns>
        public string PobierzSymbolTwoaru(string storeProductSymbol)
        {
            // Blank input is returned unchanged: null stays null and whitespace stays whitespace.
            if (string.IsNullOrWhiteSpace(storeProductSymbol))
            {
                return storeProductSymbol;
            }

            List<OrderedDictionary> rows = new List<OrderedDictionary>();

            if (Settings.GetString("ParamTowarSymbol") != "EAN")
            {
                rows = sqlSrv.Query(string.Format("SELECT tw_Symbol FROM vwTowar WHERE {0} = {1}",
                                                  Settings.GetString("ParamTowarSymbol"),
                                                  SqlSrv.Escape(storeProductSymbol)));
            }
            else
            {
                rows = sqlSrv.Query(string.Format("SELECT tw_Symbol FROM vwTowar WHERE tw_PlU_Kod = {0}",
                                                  SqlSrv.Escape(storeProductSymbol)));
            }

            // Returns the first row's `tw_Symbol` when several match, and null when none match.
            return rows.Count > 0 ? rows[0]["tw_Symbol"].ToString() : null;
        }

        /// <summary>
        /// Metoda wyszukuje stawkę VAT na podstawie pozycji zamówienia
        /// </summary>
        /// <param name="position"></param>
        /// <param name="regulaPodatkowa"></param>
        /// <param name="kraj_vat"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public StawkaVAT PobierzStawkeVat(OrderPosition position, RegulaPodatkowa regulaPodatkowa, string kraj_vat)
        {
            // Stays null if no branch applies, which happens only for a negative `vat_rate`.
            StawkaVAT vatRate = null;
            // Recipient and payer countries are merged without duplicates; a null rule or null
            // arrays give an empty sequence, which later disables the fallback in
            // `FindOrCreateVatRate`.
            var prefixes = (regulaPodatkowa?.KrajOdbiorcy ?? Array.Empty<string>()).Union(
                                                                                         regulaPodatkowa?.KrajPlatnika ??
                                                                                         Array.Empty<string>()).Distinct();
            // Branches are checked in priority order: shipping override, non-shipping override,
            // zero rate with the rule's zero symbol, zero rate with the position's `vat_code`,
            // zero rate with the configured prefix, then a positive rate.
            if (regulaPodatkowa?.ZamienStawkeVATTransport != null &&
                position.type is OrderPosition.PositionType.Shipping)
            {
                // The override id is searched without a rate filter; the found rate then replaces
                // the position's rate and `FromGrossToNet(2)` is called, so the caller's position
                // is changed.
                vatRate = FindOrCreateVatRate(regulaPodatkowa.ZamienStawkeVATTransport.id, null, kraj_vat, prefixes);
                position.Price.vat_rate = vatRate.wartosc;
                position.Price.FromGrossToNet(2);
                if (position.OriginalPrice != null)
                {
                    // `OriginalPrice` is optional and, when present, is given the same rate and
                    // call so both prices use one rate.
                    position.OriginalPrice.vat_rate = vatRate.wartosc;
                    position.OriginalPrice.FromGrossToNet(2);
                }
            }
            else if (regulaPodatkowa?.ZamienStawkeVAT != null && (position.type is not OrderPosition.PositionType.Shipping))
            {
                // Non-shipping override: handled the same way as the shipping branch, including
                // changing the position's prices.
                vatRate = FindOrCreateVatRate(regulaPodatkowa.ZamienStawkeVAT.id, null, kraj_vat, prefixes);
                position.Price.vat_rate = vatRate.wartosc;
                position.Price.FromGrossToNet(2);
                if (position.OriginalPrice != null)
                {
                    position.OriginalPrice.vat_rate = vatRate.wartosc;
                    position.OriginalPrice.FromGrossToNet(2);
                }
            }
            else if (position.Price.vat_rate == 0m && !string.IsNullOrEmpty(regulaPodatkowa?.ZerowaStawkaVAT?.id))
            {
                var symbol = regulaPodatkowa.ZerowaStawkaVAT.id;
                // Passing 0m makes `FindOrCreateVatRate` use its strict-prefix mode for zero
                // rates.
                vatRate = FindOrCreateVatRate(symbol, 0m, kraj_vat, prefixes);
            }
            else if (position.Price.vat_rate == decimal.Zero && !string.IsNullOrEmpty(position.vat_code))
            {
                // A zero-rate position with its own `vat_code` is searched by that id alone, with
                // no rate filter.
                vatRate = FindOrCreateVatRate(position.vat_code, null, kraj_vat, prefixes);
            }
            else if (position.Price.vat_rate == 0m)
            {
                var zeroPrefix = Settings.GetPrefixValue("DefniujStawkeZero");


                // The last zero-rate fallback needs the `DefniujStawkeZero` prefix; without it an
                // exception is thrown.
                if (string.IsNullOrEmpty(zeroPrefix))
                {
                    throw new Exception(
                                        "Nie zdefiniowano prefixu kraju dla ustawienia DefniujStawkeZero w ustawieniach regul podatkowych");
                }

                // `FindVatRateByValue` can return null, and that null is passed back to the
                // caller.
                vatRate = FindVatRateByValue(0m, zeroPrefix);
            }
            else if (position.Price.vat_rate > decimal.Zero)
            {
                // A positive rate is searched by value only; for example 23 becomes the filter
                // `stp_StawkaProcentowa = 23` in the SQL text.
                vatRate = FindOrCreateVatRate(null, position.Price.vat_rate, kraj_vat, prefixes);
            }

            return vatRate;
        }

        /// <summary>
        /// Metoda pobiera stawkę VAT na podstawie stawki VAT i prefixu
        /// </summary>
        /// <param name="wartoscStawki"></param>
        /// <param name="prefix_vat"></param>
        /// <returns></returns>
        private StawkaVAT FindVatRateByValue(decimal wartoscStawki, string prefix_vat = null)
        {
            // `TOP 1` has no ORDER BY, so when several rows match, the row returned is not fixed.
            var query = "SELECT TOP 1 stp_IdSubiekt, stp_Nazwa, stp_Symbol, stp_StawkaProcentowa FROM tw_StawkaPodatku WHERE stp_StawkaProcentowa = " +
                        Helper.DecimalToString(wartoscStawki);
            // A prefix adds an exact match on `stp_Symbol`; without one, any symbol with that
            // percentage qualifies.
            if (!string.IsNullOrEmpty(prefix_vat))
            {
                query = query + " AND stp_Symbol = " + SqlSrv.Escape(prefix_vat);
            }

            var row = sqlSrv.GetRow(query);
            if (row != null)
            {
                return new StawkaVAT
                       {
                           id = Convert.ToInt32(row["stp_IdSubiekt"]),
                           nazwa = row["stp_Nazwa"].ToString(), symbol = row["stp_Symbol"].ToString(),
                           wartosc = Convert.ToDecimal(row["stp_StawkaProcentowa"])
                       };
            }

            return null;
        }

        /// <summary>
        /// Pobiera stawkę vat na podstawie symbolu asysty lub stawki, 
        /// pierwszy priorytet to symbol asysty drugi priorytet to stawka
        /// </summary>
        /// <param name="symbolStawki"></param>
        /// <param name="stawkaVat"></param>
        /// <param name="kraj_vat"></param>
        /// <param name="krajePrefixe"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private StawkaVAT FindOrCreateVatRate(string symbolStawki, decimal? stawkaVat, string kraj_vat,
                                              IEnumerable<string> krajePrefixe)
        {
            // "ZZP" in any letter case counts as no country prefix, the same as null or empty.
            bool hasCountryPrefix = !string.IsNullOrEmpty(kraj_vat) &&
                                    string.Compare(kraj_vat, "ZZP", ignoreCase: true) != 0;
            // Strict mode applies only when the rate is exactly 0; a null rate is not strict.
            var strictPrefix = stawkaVat == 0m;
            var query = "SELECT TOP 1 stp_IdSubiekt, stp_Nazwa, stp_Symbol, stp_StawkaProcentowa FROM tw_StawkaPodatku WHERE 1 = 1";
            if (!string.IsNullOrEmpty(symbolStawki))
            {
                // Every branch below, and the rate filter, adds its condition with a leading
                // AND.
                query = query + " AND stp_IdSubiekt = " + SqlSrv.Escape(symbolStawki);
            }

            // For non-zero or unspecified rates with a prefix, only rates valid today qualify;
            // rows with the prefix symbol win, but if no current row has it, any current row
            // passes. For example, "DE" with no current DE row matches all current rates.
            if (hasCountryPrefix && !strictPrefix)
            {
                var baseQuery = query;
                var existsPrefix = SqlSrv.Escape(kraj_vat);
                var selectedPrefix = SqlSrv.Escape(kraj_vat);
                var prefixCondition = " AND stp_DataOd <= cast(getdate() as date) AND (stp_DataDo IS NULL OR stp_DataDo >= cast(getdate() as date))" +
                                      " AND (stp_Symbol = " + selectedPrefix + " OR NOT EXISTS(select * from tw_StawkaPodatku WHERE stp_DataOd <= getdate() AND (stp_DataDo IS NULL OR stp_DataDo >= getdate()) AND stp_Symbol = " + existsPrefix + "))";
                query = baseQuery + prefixCondition;
            }

            else if (hasCountryPrefix & strictPrefix)
            {
                query += $" AND (NOT EXISTS(select * from tw_StawkaPodatku WHERE stp_Symbol = {SqlSrv.Escape(kraj_vat)})" +
                         $" OR (stp_DataOd <= cast(getdate() as date) AND (stp_DataDo IS NULL OR stp_DataDo >= cast(getdate() as date))" +
                         $" AND stp_Symbol = {SqlSrv.Escape(kraj_vat)}))";
            }
            else if (!strictPrefix)
            {
                query += " AND stp_DataOd <= cast(getdate() as date) AND (stp_DataDo IS NULL OR stp_DataDo >= cast(getdate() as date))";
            }

            if (stawkaVat.HasValue)
            {
                query = query + " AND stp_StawkaProcentowa = " + Helper.DecimalToString(stawkaVat.Value);
            }

            // Sorting by symbol makes `TOP 1` return the alphabetically first symbol among the
            // matches.
            query += " ORDER BY stp_Symbol ASC";
            var row = sqlSrv.GetRow(query);
            if (row != null)
            {
                return ReadVatRate(row);
            }

            // The fallback runs only with a real prefix and at least one country from the tax
            // rule; otherwise the else branch throws.
            if (hasCountryPrefix && krajePrefixe != null && krajePrefixe.Any())
            {
                // Matches any rate valid today whose symbol or name is one of the rule's
                // countries; it also selects `KOD` and print position so they can be copied into
                // the new row.
                var fallbackQuery =
                    "SELECT TOP 1 stp_IdSubiekt, stp_Nazwa, stp_Symbol, stp_StawkaProcentowa, stp_KOD, stp_PozycjaWydruku FROM tw_StawkaPodatku WHERE " +
                    $"stp_DataOd <= cast(getdate() as date) AND (stp_DataDo IS NULL OR stp_DataDo >= cast(getdate() as date))" + 
                    $" AND (stp_Symbol IN ({string.Join(",", krajePrefixe.Select(prefix => SqlSrv.Escape(prefix)))})" +
                    $" OR stp_Nazwa IN ({string.Join(",", krajePrefixe.Select(prefix => SqlSrv.Escape(prefix)))}))";

                if (!string.IsNullOrEmpty(symbolStawki))
                {
                    fallbackQuery += " AND stp_IdSubiekt = " + SqlSrv.Escape(symbolStawki);
                }

                if (stawkaVat.HasValue)
                {
                    fallbackQuery += " AND stp_StawkaProcentowa = " + Helper.DecimalToString(stawkaVat.Value);
                }

                row = sqlSrv.GetRow(fallbackQuery);
                // No fallback match ends with an exception naming the id, the prefix and, if set,
                // the rate.
                if (row == null)
                {
                    throw new Exception($"Nie znaleziono stawki VAT o IdSubiekta {symbolStawki} oraz kraju prefixie {kraj_vat}" +
                                        $"{(stawkaVat.HasValue ? $" i stawce {stawkaVat}" : "")}.");
                }

                // Reads the `BramkaON`/`BramkaOFF` values from a current rate whose symbol or name
                // equals the prefix itself; these are copied into the new row.
                var zeroRow = sqlSrv.GetRow("SELECT TOP 1 stp_BramkaON, stp_BramkaOFF FROM tw_StawkaPodatku WHERE stp_DataOd <= cast(getdate() as date) " +
                                            " AND (stp_DataDo IS NULL OR stp_DataDo >= cast(getdate() as date)) AND (stp_Symbol = " + SqlSrv.Escape(kraj_vat) +
                                            " OR stp_Nazwa = " + SqlSrv.Escape(kraj_vat) + ")");
                if (zeroRow == null)
                {
                    throw new Exception(
                                        "Nie znaleziono stawki VAT dla prefixu " + kraj_vat + "_ZW dla stawki 0");
                }

                // The insert and the id-copy update run in one transaction; any failure rolls both
                // back and rethrows.
                sqlSrv.BeginTransaction();
                try
                {
                    EventLog.Write(
                                   $"Znaleziono towar w {kraj_vat} w poza domyślnych stawek vat dla regulacji subiektu, sprawdzanie stawki dla kraju z UE. Nazwa stawki:{row["stp_Nazwa"]}, " +
                                   $"wartość: {Convert.ToDecimal(row["stp_StawkaProcentowa"])}.",
                                   EventLog.EventType.Information);
                    // Copies name, rate, symbol, `KOD` and print position from the fallback row
                    // and sets `Sprzedaz` and `Zakup` to 1; `KOD`, print position and the `Bramka`
                    // values are inserted as their unquoted text, and `SCOPE_IDENTITY` returns the
                    // new `stp_Id`.
                    var newRateId = sqlSrv.GetValue<int>("INSERT INTO [dbo].[tw_StawkaPodatku] " +
                                                         "           ([stp_Nazwa] " + "           ,[stp_StawkaProcentowa] " +
                                                         "           ,[stp_Symbol] " + "           ,[stp_Sprzedaz] " +
                                                         "           ,[stp_Zakup] " + "           ,[stp_KOD] " +
                                                         "           ,[stp_PozycjaWydruku] " + "           ,[stp_BramkaON] " +
                                                         "           ,[stp_BramkaOFF]) " + "     VALUES " +
                                                         $"           ({SqlSrv.Escape(row["stp_Nazwa"].ToString())} " +
                                                         $"           ,{Helper.DecimalToString(Convert.ToDecimal(row["stp_StawkaProcentowa"]))} " +
                                                         $"           ,{SqlSrv.Escape(row["stp_Symbol"].ToString())} " +
                                                         "           ,1 " + "           ,1 " +
                                                         $"           ,{row["stp_KOD"]} " + $"           ,{row["stp_PozycjaWydruku"]} " +
                                                         $"           ,{zeroRow["stp_BramkaON"]} " + $"           ,{zeroRow["stp_BramkaOFF"]}" +
                                                         ")" + "; SELECT SCOPE_IDENTITY();");
                    // Fills `stp_IdSubiekt` from `stp_Id` for every row where it is null,
                    // including the new one, so the returned id equals the new row's
                    // `stp_IdSubiekt`.
                    sqlSrv.Execute("UPDATE tw_StawkaPodatku SET stp_IdSubiekt = stp_Id WHERE stp_IdSubiekt IS NULL");
                    sqlSrv.Commit();
                    return new StawkaVAT
                           {
                               id = newRateId, symbol = row["stp_Symbol"].ToString(), nazwa = row["stp_Nazwa"].ToString(),
                               wartosc = Convert.ToDecimal(row["stp_StawkaProcentowa"])
                           };
                }
                catch
                {
                    sqlSrv.Rollback();
                    throw;
                }
            }
            else
            {
                // Reached with no prefix, or with no countries in the tax rule, after the main
                // query found nothing.
                throw new Exception("Nie znaleziono stawki VAT dla kraju prefixie " + kraj_vat + ", " +
                                    (!string.IsNullOrEmpty(symbolStawki)
                                         ? "IdSubiekta " + symbolStawki + " "
                                         : "") + (stawkaVat.HasValue ? $"i stawce {stawkaVat} " : "") +
                                    "w subiekcie.");
            }
        }

        /// <summary>
        /// Metoda otwiera dokument w subiekcie
        /// </summary>
        /// <param name="documentId"></param>
        public void OtworzDokumentZk(string documentId)
        {
            var manager = Subiekt.Value.SuDokumentyManager;
            // Loads the document by id; `Zamknij` is called right after the visibility change is
            // handed to `InvokeWithBackgroundThread`.
            SuDokument document = manager.Wczytaj(documentId);
            InvokeWithBackgroundThread(delegate { document.Okno.Widoczne = true; });
            document.Zamknij();
        }

        public int ZnajdzDodajKategorie(string nazwa)
        {
            // Names over 50 characters are rejected before any query; a null name fails on
            // `Length` with a `NullReferenceException`.
            if (nazwa.Length > 50)
            {
                throw new Exception("Walka kategorii dłuższa niż 50 znaków UTRACONO: " + nazwa +
                                    "\nPopraw nazwę kategorii i spróbuj jeszcze raz.");
            }

            var num = 0;
            // The name is used both as the lookup code and, on insert, as both code and display
            // name.
            var array = sqlSrv.Query("SELECT grt_id FROM tw_Grupa WHERE grt_kod = " + SqlSrv.Escape(nazwa) + " ");
            if (array.Count == 0)
            {
                EventLog.Write("Tworzenie nowej grupy towarów na subiekcie gt_o nazwie " + nazwa + ".",
                               EventLog.EventType.Information);
                // The insert and the id-copy update are committed together, or rolled back and
                // rethrown.
                sqlSrv.BeginTransaction();
                try
                {
                    sqlSrv.Execute("INSERT INTO tw_Grupa (grt_Kod,grt_Nazwa) SELECT " + SqlSrv.Escape(nazwa) +
                                   " AS grt_Kod, " + SqlSrv.Escape(nazwa) +
                                   " AS grt_Nazwa");
                    // Copies `grt_Id` into `grt_IdSubiekt` for every group where it is null,
                    // including the new one.
                    sqlSrv.Execute("UPDATE tw_Grupa SET grt_IdSubiekt = grt_Id WHERE grt_IdSubiekt IS NULL");
                    sqlSrv.Commit();
                }
                catch
                {
                    sqlSrv.Rollback();
                    throw;
                }

                // The new group's id is taken as the highest `grt_id` after the commit, not
                // returned by the insert itself.
                array = sqlSrv.Query("SELECT MAX(grt_id) FROM tw_Grupa");
                num = int.Parse(array[0][0].ToString());
            }
            else
            {
                // An existing group returns the first matching row's id, even if the code appears
                // more than once.
                num = int.Parse(array[0][0].ToString());
            }

            return num;
        }

        #endregion
    }
}
