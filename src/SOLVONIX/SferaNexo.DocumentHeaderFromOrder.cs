/*
 * Fills the header of a Subiekt nexo document from a shop order before its items are added: the
 * organizational unit, warehouse, VAT transaction type, customer, delivery address and method,
 * currency, recalculation mode, category, numbering, dates, JPK markers and a custom flag.
 * Optional script hooks in RtExtensions can take over the customer lookup, run after it, and
 * choose the delivery place. Lookups that find nothing throw with a Polish message naming the
 * missing value, so the caller gets no half-valid header. The out parameter returns the base date
 * that later steps of the caller use.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Text;
using InsERT;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelDanych.Satelitarne;
using System.Diagnostics;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.ModelDanych.Towary;
using Broker.BrokerTypes;
using InsERT.Moria.API;
using InsERT.Mox.BLL.ModelDanych;
using InsERT.Moria.DaneDomyslne;
using InsERT.Moria.Serwisy;
using InsERT.Mox.ModelDanych;
using InsERT.Moria.Logistyka;
using InsERT.Mox.Devices;
using InsERT.Moria.Waluty;
using LorbeTor;
using InsERT.Moria.Asortymenty;
using SubSync2;
using SubSync2.BLL;
using System.Runtime;
using NexoDllImport;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        private void FillDocumentFromOrder(Order order, RegulaPodatkowa regulaPodatkowa, Dokument dokument, Konfiguracja konfiguracja, bool isProforma, out DateTime dataPodst)
        {
            // The unit found for the order decides where the document is entered and, for
            // documents other than WZ, its point of sale.
            JednostkaOrganizacyjna jednostkaOrganizacyjna = FindDefaultUnit(order);

            InsERT.Moria.Klienci.IPodmioty podmiotyService
                = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();
            dokument.MiejsceWprowadzenia = jednostkaOrganizacyjna;
            // Only a branch carries an address, so the place text is the branch's city, or an
            // empty string when any part of the address chain is null.
            if(jednostkaOrganizacyjna is Oddzial)
                dokument.MiejsceWprowadzeniaTekst = ((Oddzial)jednostkaOrganizacyjna)?.Adres?.Szczegoly?.Miejscowosc ?? "";


            // WZ documents get no point of sale; for the other types the first one of the unit is
            // used, and nothing is set when the unit has none.
            if (!(dokument is DokumentWZ))
            {
                MiejsceSprzedazy miejsceSprzedazy = jednostkaOrganizacyjna.MiejscaSprzedazy.FirstOrDefault();
                if (miejsceSprzedazy != null)
                    dokument.MiejsceSprzedazy =
                        jednostkaOrganizacyjna.MiejscaSprzedazy.FirstOrDefault();
            }
            IMagazyny magazynService;
            try
            {
                magazynService
                    = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>();
                // First throws when no warehouse has the order's stock_id; the catch turns that,
                // and any failure of the service, into one message that includes the id.
                dokument.Magazyn =
                    magazynService.Dane.Wszystkie().Where(x => x.Id == order.stock_id)
                    .First();
            }
            catch (Exception ex)
            {
                throw new Exception("Nie znaleziono magazynu o Id " + order.stock_id + ": " + ex.Message);
            }


            bool isDomestic = false;
            TransakcjaHandlowa transakcjaHandlowa = null;

            // A transaction type is looked up only when the tax rule names one; the symbol is
            // compared case-insensitively, and an unknown symbol stops the import.
            if (regulaPodatkowa != null && !string.IsNullOrEmpty(regulaPodatkowa.RodzajTransakcjiVat))
            {
                ITransakcjeHandlowe transakcjeHandloweService
                    = lazyHandle.Value.PodajObiektTypu<ITransakcjeHandlowe>();
                transakcjaHandlowa = transakcjeHandloweService.Dane.Wszystkie()
                    .Where(x => x.Symbol.ToLower() == regulaPodatkowa.RodzajTransakcjiVat.ToLower()).FirstOrDefault();

                if (transakcjaHandlowa == null)
                {
                    throw new Exception(
                        "Nie znaleziono rodzaju transakcji w SubiektGT dla transakcji o symbolu " +
                        regulaPodatkowa.RodzajTransakcjiVat +
                        " Sprawdź, czy podany symbol rodzaju transakcji w SubiektGT występuje w Twojej bazie.");
                }
            }

            if (!order.CustomerPayment.IsDomestic())
            {
                isDomestic = true;
            }

            bool kontrahentaZnaleziono = false;
            InsERT.Moria.ModelDanych.Podmiot podmiot = null;
            // The customer hook receives the order, the document and this instance, and counts as
            // handled only when it returns a boxed true; null or any other value falls back to the
            // built-in add-or-update of the customer.
            if (RtExtensions.MethodExists("SubSync_UzupelnijDokument_Procedura_kontrahenta"))
            {
                dynamic procedura = new System.Dynamic.ExpandoObject();
                procedura.order = order;
                procedura.dokument = dokument;
                procedura.podmiotyService = this;
                procedura.isDomestic = isDomestic;
                procedura.transakcjaHandlowa = transakcjaHandlowa;

                var akcj = RtExtensions.Invoke<object>("SubSync_UzupelnijDokument_Procedura_kontrahenta", procedura, null);
                if (akcj is bool && (bool)akcj == true)
                {
                    kontrahentaZnaleziono = true;
                }
            }

            // When the hook handled the customer, podmiot stays null, so the after-lookup hook
            // below is skipped as well.
            if (!kontrahentaZnaleziono)
            {
                podmiot = DodajAktualizujKontrahenta(order.CustomerPayment, isDomestic, transakcjaHandlowa, order).Dane;
                dokument.Podmiot = podmiot;
            }


            // Runs only when the built-in path produced a customer, and passes its Id both inside
            // the parameter object and as the default result.
            if (podmiot != null && RtExtensions.MethodExists("SubSync_UzupelnijDokument_PoZnalezieniuKontrahenta"))
            {
                dynamic procedura = new System.Dynamic.ExpandoObject();
                procedura.order = order;
                procedura.kontrahentId = podmiot.Id;
                RtExtensions.Invoke<int>("SubSync_UzupelnijDokument_PoZnalezieniuKontrahenta", procedura, podmiot.Id);
            
            }


            // Delivery place defaults to Brak; the hook gets the current value as its default
            // result and may replace it before it is stored as a byte.
            MiejsceDostawyTyp miejsceDostawy = MiejsceDostawyTyp.Brak;
            if (RtExtensions.MethodExists("SubSync_UzupełnijDokument_Ustaw_MiejsceDostawy"))
            {
                dynamic procedura = new System.Dynamic.ExpandoObject();
                procedura.order = order;
                procedura.miejsceDostawy = miejsceDostawy;
                miejsceDostawy = RtExtensions.Invoke<MiejsceDostawyTyp>("SubSync_UzupełnijDokument_Ustaw_MiejsceDostawy", procedura, miejsceDostawy);
            }
            dokument.MiejsceDostawyTyp = (byte)miejsceDostawy;
            // With this setting an empty shipping address is replaced by the payment customer, so
            // the delivery block below then runs with the payer's data.
            if (Settings.GetBool("CechyDokumentuZnajdowalySieWAdreciePlatnika"))
            {
                if (order.CustomerShipping.IsEmpty())
                {
                    order.CustomerShipping = order.CustomerPayment;
                }
            }

            // The delivery block needs a non-empty shipping address and is skipped entirely when
            // the setting forbids filling a missing one.
            if (!order.CustomerShipping.IsEmpty() && !Settings.GetBool("NieUzupelniajAdresuDostawyJesliNieIstnieje"))
            {
                // A shipping address equal to the payment one adds nothing, unless the setting
                // above asks for it anyway.
                if (!order.CustomerShipping.Equals(order.CustomerPayment) || Settings.GetBool("CechyDokumentuZnajdowalySieWAdreciePlatnika"))
                {



                    string nazwa = order.CustomerShipping.GetFormattedName();

                    if (Settings.GetBool("NazwaOdbiorcyZPelnejDostawy"))
                    {
                        nazwa = order.CustomerShipping.GetFullName();
                    }

                    // With no matching name configured, the default courier method is used;
                    // otherwise the name must match exactly or the import stops.
                    if (string.IsNullOrEmpty(Settings.GetString("SposobDostawyWarunekDopasowania")))
                        dokument.SposobDostawy =
                            lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.ISposobyDostaw>()
                                .DaneDomyslne.Kurier;
                    else
                    {
                        string nazwaSposobuDostawy = Settings.GetString("SposobDostawyWarunekDopasowania");
                        dokument.SposobDostawy =
                            lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.ISposobyDostaw>()
                                .Dane.Wszystkie()
                                .Where(x => x.Nazwa == nazwaSposobuDostawy).FirstOrDefault();

                        if (dokument.SposobDostawy == null)
                            throw new Exception(
                                "Nie znaleziono sposobu dostawy o nazwie '" + Settings.GetString("SposobDostawyWarunekDopasowania") +
                                "'. Sprawdź, czy taka nazwa istnieje w Twoim SubiektGT");
                    }

                    // The country code starts as the default Polish EU code and is replaced by the
                    // shipping address's ISO code when that address is not domestic; both sides
                    // are upper-cased before the lookup.
                    var kod = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Klienci.IPanstwa>()
                                .DaneDomyslne.PL.KodPanstwaUE.ToUpper();

                    if (!order.CustomerShipping.IsDomestic())

                        kod = order.CustomerShipping.country_iso_code.ToUpper();


                    Panstwo panstwo = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Klienci.IPanstwa>()
                                          .Dane.Wszystkie()
                            .Where(x => x.KodPanstwaUE.ToUpper() == kod)
                            .FirstOrDefault();

                    if (panstwo == null)
                    {
                        throw new Exception("Nie znaleziono kraju '" +
                                            order.CustomerShipping.country_iso_code.ToUpper());
                    }

                    // tutaj oblicz metodę dostawy  jeżeli nie określono wcześniej
                    if (miejsceDostawy == MiejsceDostawyTyp.Brak)
                    {

                        // The address is written only when no hook chose a delivery place, so a
                        // hook's choice is not overwritten.
                        dokument.MiejsceDostawyTyp = (byte)miejsceDostawy;
                        FillDeliveryAddress(order, dokument, panstwo);
                    }
                }
            }



            // Currency is matched case-insensitively by symbol; First throws when none matches,
            // and that is rethrown as ArgumentOutOfRangeException with the order's currency in the
            // message.
            if (order.IsCurrency())
            {
                InsERT.Moria.Waluty.IWaluty walutyService = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Waluty.IWaluty>();
                try
                {
                    Waluta waluta =walutyService.Dane.Wszystkie()
                        .Where(x => x.Symbol.ToUpper() == order.currency.ToUpper()).First();
                    dokument.Waluta = waluta;
                }
                catch (Exception ex)
                {
                    throw new ArgumentOutOfRangeException("Nie znaleziono waluty w Twoim SubiektGT co najmniej jednej z podanych walut: " +
                        order.currency, ex);
                }
            }

            // Proforma and ordinary documents get different fixed identifiers for the item
            // recalculation operation.
            if (isProforma == true)
            {
                dokument.OperacjePrzeliczaniaPozycji = Guid.Parse("1A726924-7AB2-47D7-B3D2-09134DB902CB");

            }
            else
            {
                dokument.OperacjePrzeliczaniaPozycji = Guid.Parse("E2DCE9EF-7E5E-4FD7-9FAC-7E5D04EB540F");
            }

           

            // The category template is filled from the order, then passed to an optional hook that
            // may return another value.
            var PoleKategoriiDokumentu = Settings.GetString("PoleKategoriiDokumentu");
           

            PoleKategoriiDokumentu =LorbeTor.StringExtensions.
                PodstawWartosciPola( PoleKategoriiDokumentu, order, true);
            PoleKategoriiDokumentu = RtExtensions.Invoke<string>("subsync_nexo_wartosc_kategorii_dokumentu", order, PoleKategoriiDokumentu);
            if (!string.IsNullOrWhiteSpace(PoleKategoriiDokumentu))
            {
                // Names are cut to 65 characters before the lookup, so an existing category is
                // found under the cut name; a missing one is created.
                PoleKategoriiDokumentu= StringExtension.Truncate(PoleKategoriiDokumentu , 65);
                var kategoriaDokumentu = konfiguracja.KategorieDokumentu
                        .Where(x => x.Nazwa == PoleKategoriiDokumentu).FirstOrDefault();
                if (kategoriaDokumentu == null)
                    kategoriaDokumentu = this.GetOrCreateDocumentCategory(PoleKategoriiDokumentu, konfiguracja);
                dokument.KategoriaDokumentu = kategoriaDokumentu;
            }

            

            

            // Subtitle is filled from its template and cut to 50 characters.
            dokument.Podtytul =StringExtension.Truncate( LorbeTor.StringExtensions.
                PodstawWartosciPola(Settings.GetString("PoleSubTytulu"), 
                order, true ), 50);

            // The external number is cut to 60 characters and written only when not blank, so a
            // blank template keeps whatever the document already holds.
            var numerZewnętrzny = StringExtension.Truncate(LorbeTor.StringExtensions.PodstawWartosciPola(Settings.GetString("NumerZewnetrzny"), order, true), 60);
            if (!string.IsNullOrWhiteSpace(numerZewnętrzny)) { dokument.NumerZewnetrzny = numerZewnętrzny; }

            // The numbering extension comes from the settings template, but a non-blank extension
            // on the tax rule takes precedence; for example a setting of "ABC" and a rule value of
            // " X1 " give "X1".
            string rozszerzenie = Settings.GetString("SzablonRozszerzeniaNumeracji");

            if (!string.IsNullOrWhiteSpace(rozszerzenie))
            {
                rozszerzenie = LorbeTor.StringExtensions.PodstawWartosciPola(Settings.GetString("SzablonRozszerzeniaNumeracji"), order, true);
            }

            if (!string.IsNullOrWhiteSpace(regulaPodatkowa?.RozszerzenieNumeracji))
            {
                rozszerzenie = LorbeTor.StringExtensions.PodstawWartosciPola(
                    regulaPodatkowa.RozszerzenieNumeracji.Trim(), order, true)
                    .Trim();
            }

            // Extensions over 4 characters are only logged here as a warning; the value is still
            // assigned below as it stands.
            if ((rozszerzenie?.Length ?? 0) > 4)
            {
                EventLog.Write($"Rozszerzenie nie spełnia wymagań i zostanie obcięte do 4 znaków. Rozszerzenie:{rozszerzenie}. "
                    + $"Zmień regułę podatkową lub pole rozszerzenia w programie."
                    , EventLogEntryType.Warning);
            }


            if (!string.IsNullOrWhiteSpace(rozszerzenie))
                dokument.NumerWewnetrzny.RozszerzenieNumeru = rozszerzenie;


            // A positive RehashNumberOccurances setting turns on the custom flag step.
            if (Settings.GetInt("RehashNumberOccurances") > 0)
            {
                AssignCustomFlag(dokument);
            }


            // dataPodst starts as the entry date and is replaced further on only for DS documents
            // that have a warehouse date.
            dokument.DataWprowadzenia = DataWystawienia(order);
            dataPodst = dokument.DataWprowadzenia;
            // Each document type takes its own dates; every nullable helper that returns null
            // leaves the document's existing value in place.
            if (dokument is DokumentZK)
            {
                dokument.TerminRealizacji = TerminRealizacji(order);

                DokumentZK dokumentZK = ((DokumentZK)dokument);
                dokumentZK.DataWydaniaWystawienia = DataOryginalu(order) ?? dokumentZK.DataWydaniaWystawienia;
            }
            else if (dokument is DokumentDS)
            {
                DokumentDS dokumentDS = ((DokumentDS)dokument);
                dokumentDS.DataSprzedazy = DataZakonczeniaDostawy(order) ?? dokumentDS.DataSprzedazy;
                dokumentDS.DataMagazynowa = DataMagazynowa(order) ?? dokumentDS.DataMagazynowa;
                // For DS the warehouse date, when present, becomes the base date returned to the
                // caller.
                dataPodst = dokumentDS.DataMagazynowa ?? dataPodst;
            }
            else if (dokument is DokumentWZ)
            {
                DokumentWZ dokumentWZ = ((DokumentWZ)dokument);
                dokumentWZ.TerminFakturowania = TerminFakturowania(order) ?? dokumentWZ.TerminFakturowania;
            }

            // The name of the person is copied into Odebral whenever ExistsOrEmpty reports the
            // setting.
            if (Settings.ExistsOrEmpty("NazwaOsobyWprowadzającej"))
            {
                dokument.Odebral = Settings.GetString("NazwaOsobyWprowadzającej");

            }


            // A transaction type is set only when the tax rule supplied one that was found above.
            if (transakcjaHandlowa != null)
            {
                dokument.TransakcjaHandlowa = transakcjaHandlowa;
            }

            // JPKVAT ZABEZPIECZENIE
            if (dokument.DokumentObslugujeZnacznikiJpkVat())
            {
                // JPK groups and procedures are set only for document types that support them and
                // only when the tax rule lists at least one marker; the mapped enums are stored as
                // ints.
                if (regulaPodatkowa?.OznaczenieJPK?.Any() == true)
                {
                    GrupaAsortymentuJpkVat grupaAsortymentuJpkVat;
                    ProceduryJpkVat proceduraJpkVat;

                    MapJpkVatFlags(regulaPodatkowa.OznaczenieJPK, out grupaAsortymentuJpkVat, out proceduraJpkVat);

                    dokument.GrupyAsortymentuJpkVat = (int)grupaAsortymentuJpkVat;
                    dokument.ProceduryJpkVat = (int)proceduraJpkVat;
                }
            }



            if (Settings.GetBool("PrzypiszFlagę"))
            {
                try
                {
                    // A missing status is passed as an empty id, so the mapping still runs and may
                    // return no flag, in which case nothing is assigned.
                    IdNamePair flag = flagMapping.MapOnStatusAndPayment(order.Status?.id ?? "", order.payment_method);

                    EventLog.WriteDelayed("Próbuję przypisać flagę: " + (((object)flag)?.ToString() ?? "Brak") + ".", EventLog.EventType.Information);
                    if (flag != null)
                    {
                        var flagiWlasneService
                            = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Flagi.IFlagiWlasne>();
                        // The flag id must convert to an int; a conversion error is caught below
                        // and rethrown with the common message.
                        int flagId = Convert.ToInt32(flag.id);
                        var flagaWlasna =
                            flagiWlasneService.Dane.Wszystkie().Where(x => x.Id == flagId)
                            .FirstOrDefault();

                        // A missing flag throws inside the try, so its message ends up wrapped a
                        // second time by the catch below.
                        dokument.FlagaWlasna = (flagaWlasna ?? throw new Exception("Nie istnieje flaga o podanej nazwie: " + flag.id + ". Sprawdź czy podana flaga istnieje w Subiekcie (pod Pomoc -> flagi dokumentów)."));
                    }
                } catch(Exception ex)
                {
                    throw new Exception($"Nie udało się ustawić flagi dla dokumentu. Wyjątek: {ex.Message}", ex);
                }
            }
        }
    }
}
