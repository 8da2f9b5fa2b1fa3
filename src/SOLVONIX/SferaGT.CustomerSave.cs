/*
 * Copies the payer and delivery data of a broker order onto an InsERT contractor object, saves it
 * and returns its identifier. The one method works through fixed steps: tax data, type, address,
 * name, analytics, country, email, phone, delivery address, an optional external hook, then the
 * save. Before most assignments it records a step label in field and the value in value, so the
 * outer catch can report where a failure happened. Several branches are switched by Settings keys,
 * and some data is written only when the contractor is new.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Broker.BrokerTypes;
using LorbeTor;
 
namespace SOLVONIX
{
 
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// kh_Id below 1 means the contractor is being created. The return value is the identifier
        /// kh holds after Zapisz. When pokaz_okno is true, an exception from Zapisz is logged
        /// rather than thrown, and the later identifier check decides whether the call fails.
        /// </summary>
        public int ZapiszDaneKontrahenta(Order order, int kh_Id, InsERT.Kontrahent kh, bool pokaz_okno)
        {
            // These hold the last step label and its value for the error message built in the
            // outer catch.
            string field = null;
            object value = null;
            EventLog.Write("[Sfera GT] Zapisuje kontrahenta kh_Id = " + kh_Id, EventLog.EventType.Information);
            var newKontrahent = kh_Id < 1;
            try
            {
                field = "order.BuyersName";
                value = order.CustomerPayment.vat_id?.Trim();
                // A null vat_id stays null here, while house and flat numbers below fall back to
                // an empty string.
                kh.NIP = order.CustomerPayment.vat_id?.Trim();
                // Foreign companies are marked as EU VAT payers, and the flag is only written when
                // it is currently false.
                if (order.CustomerPayment.IsCompany() && !order.CustomerPayment.IsDomestic())
                {
                    field = "Podatnik VAT UE";
                    value = true;
                    if ((bool)kh.PodatnikVatUE == false)
                    {
                        kh.PodatnikVatUE = true;
                    }
                }
 
                if (newKontrahent)
                {
                    // Nowy kontrahent to Odbiorca
                    field = "Typ";
                    // The type comes from the KONTRAHENT setting, defaulting to recipient, and is
                    // set only on creation so existing contractors keep their type.
                    var typ = Settings.GetEnum("KONTRAHENT", InsERT.KontrahentTypEnum.gtaKontrahentTypOdbiorca, false);
                    value = typ;
                    if ((int)kh.Typ != (int)typ)
                    {
                        kh.Typ = typ;
                    }
                }
 
 
                field = "Ulica";
                value = order.CustomerPayment.address?.Trim();
                kh.Ulica = order.CustomerPayment.address?.Trim();
                field = "NrDomu";
                value = order.CustomerPayment.building_number?.Trim();
                kh.NrDomu = order.CustomerPayment.building_number?.Trim() ?? "";
                field = "NrLokalu";
                value = order.CustomerPayment.apartment_number?.Trim();
                kh.NrLokalu = order.CustomerPayment.apartment_number?.Trim() ?? "";
                field = "Wojewodztwo";
                // The voivodeship text from the order is mapped to an identifier by
                // FindVoivodeshipId.
                var wojewodztwo = FindVoivodeshipId(order.CustomerPayment.voivodeship);
                value = wojewodztwo;
                kh.Wojewodztwo = wojewodztwo;
 
                field = "KodPocztowy";
                value = order.CustomerPayment.postcode?.Trim();
                kh.KodPocztowy = order.CustomerPayment.postcode?.Trim();
                field = "Miejscowosc";
                value = order.CustomerPayment.city?.Trim();
                kh.Miejscowosc = order.CustomerPayment.city?.Trim();
 
                field = "Osoba";
                value = !order.CustomerPayment.IsCompany();
                // The person flag is set only on creation, and the name branch below reads
                // kh.Osoba, so an existing company stays a company even when the order comes from
                // a private buyer.
                if (newKontrahent)
                {
                    kh.Osoba = !order.CustomerPayment.IsCompany();
                }
 
                if (Settings.GetBool("CZYNNY_PODATNIK_VAT") && order.CustomerPayment.IsCompany())
                {
                    field = "CZYNNY_PODATNIK_VAT";
                    value = true;
                    kh.CzynnyPodatnikVAT = true;
                }
 
                // The person branch needs both names, otherwise the company-style name is used.
                if (kh.Osoba && !string.IsNullOrEmpty(order.CustomerPayment.first_name) && !string.IsNullOrEmpty(order.CustomerPayment.last_name))
                {
                    field = "OsobaImie";
                    value = order.CustomerPayment.first_name?.Truncate(20)?.Trim();
                    kh.OsobaImie = value?.ToString();
                    field = "OsobaNazwisko";
                    // The surname gets whatever is left of 50 characters after the stored first
                    // name, e.g. a 4-character first name leaves 46 for the surname.
                    int dostepne = 50 - (kh.OsobaImie?.Length ?? 0);
                    value = order.CustomerPayment.last_name?.Truncate(dostepne)?.Trim();
                    kh.OsobaNazwisko = value?.ToString();
                    field = "NazwaPelna";
                    // The full name joins the trimmed first and last names with a space and is
                    // capped at 250 characters.
                    value = (order.CustomerPayment.first_name?.Trim() + " " + order.CustomerPayment.last_name?.Trim()).Truncate(250).Trim();
                    kh.NazwaPelna = value.ToString();
                }
                else
                {
                    field = "Nazwa";
                    // The short name is capped at 50 characters and falls back to GetFormattedName
                    // when the order has no name. The full name below uses the same source without
                    // the cap.
                    var nazwa = order.CustomerPayment.name?.Truncate(50)?.Trim() ?? "";
                    if (string.IsNullOrEmpty(nazwa))
                    {
                        nazwa = order.CustomerPayment.GetFormattedName().Truncate(50).Trim();
                    }
                    value = nazwa;
                    kh.Nazwa = nazwa;
                    field = "NazwaPelna";
                    nazwa = order.CustomerPayment.name?.Trim() ?? "";
                    if (string.IsNullOrEmpty(nazwa))
                    {
                        nazwa = order.CustomerPayment.GetFormattedName().Trim();
                    }
                    value = nazwa;
                    kh.NazwaPelna = nazwa;
                }
 
                // Analytics are touched only for new contractors. ANALITYK_NADAJ assigns them
                // through AnalitykaNadaj, otherwise both analytic fields are cleared and errors
                // from that are ignored.
                if (newKontrahent)
                {
                    // update analityk na poszczególne ewidencje
                    if (Settings.GetBool("ANALITYK_NADAJ"))
                    {
                        field = "ANALITYK_NADAJ";
                        kh.AnalitykaNadaj();
                    }
                    else
                    {
                        try
                        {
                            field = "AnalitykaDostawcy = ''";
                            kh.AnalitykaDostawcy = "";
                            field = "AnalitykaOdbiorcy = ''";
                            kh.AnalitykaOdbiorcy = "";
                        }
                        catch { }
                    }
                }
 
                // The country is resolved by PobierzKraj only when an ISO code is present, and it
                // is written when kh has none or a different one.
                if (!string.IsNullOrWhiteSpace(order.CustomerPayment.country_iso_code))
                {
                    field = "Panstwo";
                    value = order.CustomerPayment.country_iso_code;
                    var idPanstwa = PobierzKraj(order.CustomerPayment);
                    if (Helper.IsNullOrEmpty(kh.Panstwo) || kh.Panstwo != idPanstwa)
                    {
                        kh.Panstwo = idPanstwa;
                    }
                }
 
                if (!string.IsNullOrWhiteSpace(order.CustomerPayment.email))
                {
                    // This check sits outside the inner try, so an over-long address stops the
                    // whole save. The outer catch then reports the label of whichever step ran
                    // last before it.
                    if (order.CustomerPayment.email.Length > 100)
                    {
                        throw new Exception("Niedozwolona długość adresu email. (100 znaków)");
                    }
                    try
                    {
                        // For an existing contractor the order email is compared
                        // case-insensitively with the main email and then with the secondary ones.
                        // A secondary match is marked as primary, and errors while enumerating are
                        // ignored.
                        bool aktualny = false;
                        if (!newKontrahent)
                        {
                            // Sprawdzaj adresy email tylko dla kontrahentów już istniejących
                            if (string.Compare(kh.Email, order.CustomerPayment.email, true) == 0)
                            {
                                aktualny = true;
                            }
                            else
                            {
                                // szukaj w pozostałych adresach email
                                try
                                {
                                    foreach (InsERT.KhEmail email in kh.Emaile)
                                    {
                                        if (string.Compare(email.Email, order.CustomerPayment.email, true) == 0)
                                        {
                                            aktualny = true;
                                            email.Podstawowy = true;
                                            break;
                                        }
                                    }
                                }
                                catch { }
                            }
                        }
                        // POMIJANE_EMAILE_KONTRAHENTA is a semicolon-separated list of suffixes.
                        // An unknown address ending, case-insensitively, with any of them does not
                        // replace the stored email. New contractors always get the order email.
                        // Any exception in this block is swallowed, so email problems never stop
                        // the save.
                        string[] pomijaneEmaile = Settings.GetString("POMIJANE_EMAILE_KONTRAHENTA").Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                        if (newKontrahent || (!aktualny && !pomijaneEmaile.Where(m => order.CustomerPayment.email.ToUpper().EndsWith(m.ToUpper())).Any()))
                        {
                            field = "Adres e-mail (główny)";
                            value = order.CustomerPayment.email;
                            kh.Email = order.CustomerPayment.email;
                        }
                    }
                    catch { }
                }
 
 
                if (!string.IsNullOrWhiteSpace(order.CustomerPayment.phone))
                {
                    bool aktualny = false;
                    InsERT.KhTelefony telefony = kh.Telefony;
                    if (!newKontrahent)
                    {
                        // Stored numbers are passed through Customer.Format before comparison,
                        // while the order phone is compared as it stands. A match is made the
                        // primary number.
                        foreach (InsERT.KhTelefon tel in telefony)
                        {
                            if (Customer.Format(tel.Numer) == order.CustomerPayment.phone)
                            {
                                aktualny = true;
                                field = "Telefon (główny)";
                                tel.Podstawowy = true;
                                break;
                            }
                        }
                    }
 
                    // Without a match, the order phone is added as a new primary number named
                    // "Telefon". This block has no local catch, so failures reach the outer
                    // handler with these labels.
                    if (newKontrahent || !aktualny)
                    {
                        field = "Telefon";
                        value = order.CustomerPayment.phone;
                        InsERT.KhTelefon t = telefony.Dodaj(order.CustomerPayment.phone);
                        field = "GeographicAreaName";
                        t.Nazwa = "Telefon";
                        field = "Telefon (główny)";
                        value = true;
                        t.Podstawowy = true;
                    }
                }
 
                Customer delivery_company = order.CustomerShipping;
                // With adres_dostawy_domyslnie_danymi_platnika on, a missing or empty shipping
                // customer is replaced by the payer.
                if ((delivery_company == null || delivery_company.IsEmpty()) && Settings.GetBool("adres_dostawy_domyslnie_danymi_platnika"))
                {
                    delivery_company = order.CustomerPayment;
                }
 
                // The reference comparison means that when the delivery customer is the payer
                // object itself, the delivery address is written only if the same setting is on.
                if (delivery_company != null && !delivery_company.IsEmpty() && ((object)delivery_company != order.CustomerPayment || Settings.GetBool("adres_dostawy_domyslnie_danymi_platnika")))
                {
                    var delivery_name = delivery_company.GetFormattedName();
                    // By default the delivery name comes from GetFormattedName. The
                    // zapisuj_adresy_firmy_bez_nazwy setting switches it to GetFullName.
                    if (Settings.GetBool("zapisuj_adresy_firmy_bez_nazwy"))
                    {
                        delivery_name = delivery_company.GetFullName();
                    }
 
                    field = "Adres dostawy głowny";
                    value = true;
                    kh.AdresDostawy = true;
 
                    field = "AdrDostNazwa";
                    value = delivery_name.Truncate(50).Trim();
                    kh.AdrDostNazwa = delivery_name.Truncate(50).Trim();
 
                    field = "AdrDostWojewodztwo";
                    value = null;
                    kh.AdrDostWojewodztwo = null;
 
                    field = "AdrDostUlica";
                    value = delivery_company.address?.Trim();
                    kh.AdrDostUlica = delivery_company.address?.Trim();
                    field = "AdrDostNrDomu";
                    value = delivery_company.building_number?.Trim();
                    kh.AdrDostNrDomu = delivery_company.building_number?.Trim() ?? "";
                    field = "AdrDostNrLokalu";
                    value = delivery_company.apartment_number?.Trim();
                    kh.AdrDostNrLokalu = delivery_company.apartment_number?.Trim() ?? "";
                    field = "AdrDostWojewodztwo";
                    wojewodztwo = FindVoivodeshipId(delivery_company.voivodeship);
                    value = wojewodztwo;
                    kh.AdrDostWojewodztwo = wojewodztwo;
 
                    field = "AdrDostKodPocztowy";
                    value = delivery_company.postcode?.Trim();
                    kh.AdrDostKodPocztowy = delivery_company.postcode?.Trim();
                    field = "AdrDostMiejscowosc";
                    value = delivery_company.city?.Trim();
                    kh.AdrDostMiejscowosc = delivery_company.city?.Trim();
                    field = "AdrDostPanstwo";
                    value = delivery_company.country_iso_code;
                    kh.AdrDostPanstwo = PobierzKraj(delivery_company);
                }
 
 
                // The labels are cleared, so a failure in the hook or in the save is rethrown with
                // its own message rather than a step label.
                field = null;
                value = null;
                EventLog.Write(
                    "[Sfera GT] Wywołuję InsERTHelper.CallBeforeSave()",
                    EventLog.EventType.Information);
                // The optional hook is looked up and invoked by name. It receives the contractor
                // before saving, the payer and the raw order shipping customer (not the fallback
                // chosen above), the incoming id, sqlSrv and the whole order.
                if (RtExtensions.MethodExists("InsERT.Moria.APIEksport.InsERTHelper.CallBeforeSave"))
                {
                    dynamic parms = new System.Dynamic.ExpandoObject();
                    parms.kontrahent = kh;
                    parms.zamowienie_klienta = order.CustomerPayment;
                    parms.dostawa_do = order.CustomerShipping;
                    parms.KhId = kh_Id;
                    parms.sqlsrv = sqlSrv;
                    parms.broker_order = order;
                    RtExtensions.Invoke<object>("InsERT.Moria.APIEksport.InsERTHelper.CallBeforeSave", parms, null);
                }
 
                if (pokaz_okno)
                {
                    try
                    {
                        kh.Zapisz();
                    }
                    catch (Exception ert)
                    {
                        // After logging, execution continues to the identifier check, which throws
                        // when nothing was saved.
                        EventLog.Write(ert, "ZapiszDaneKontrahenta: Nie udało się zapisać danych kontrahenta wyjątek:");
                        InvokeWithBackgroundThread(new System.Action(() =>
                        {
                        }));
                    }
                }
                else
                {
                    kh.Zapisz();
                }
 
                // An identifier of DBNull or 0 counts as a failed save. Because field is null
                // here, the outer catch rethrows the message with the original as the inner
                // exception.
                if (kh.Identyfikator is DBNull || kh.Identyfikator == 0)
                {
                    throw new Exception("Nie udało się zapisać danych kontrahenta.");
                }
                // For a new contractor this is the identifier assigned by Zapisz, not the incoming
                // value.
                kh_Id = kh.Identyfikator;
                return kh_Id;
            }
            catch (Exception exc)
            {
                if (!string.IsNullOrEmpty(field))
                {
                    // The message names the step label, its value and the value's runtime type,
                    // plus details from ExceptionHelpers. For example, a failure while setting
                    // KodPocztowy reports that label and the trimmed postcode.
                    throw new Exception($"ZapiszDaneKontrahenta: Nie udało się zapisać danych kontrahenta (OperacjaId: {field}, InnerValue: {value}, IOperacjaType: {value?.GetType()}) wystąpił wyjątek:{ExceptionHelpers.GetExceptionDetails(exc, false)}");
                }
                else
                {
                    throw new Exception(exc.Message, exc);
                }
            }
        }
    }
}
