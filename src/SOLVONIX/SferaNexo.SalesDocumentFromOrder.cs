/*
 * Turns a customer order into a sales document and returns the full signatures of the documents it
 * saves. The new document takes the order's warehouse, counterparty, notes, delivery data,
 * category and currency payments. Dates, status, JPK VAT flags and a custom flag follow the
 * settings. It is then saved, sent to KSeF and optionally printed. For the two fiscal
 * configurations it is fiscalized after its form is disposed, and invoice orders also get a
 * follow-up invoice built from it. Errors in KSeF sending, fiscalization and the follow-up invoice
 * are logged and reported through the out message list without stopping the method.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System;
using InsERT.Moria.Sfera;
using Broker.BrokerTypes;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.ModelDanych;
using System.Collections;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Sfera.UI;
using App.Resources2;
using DocType = Broker.BrokerTypes.Order.DocType;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// Returns the order's existing realizing document numbers, without saving anything, when
        /// the order is already realized; otherwise returns one signature, or two if a follow-up
        /// invoice is created. Errors from building or saving the first document are not caught
        /// here.
        /// </summary>
        IEnumerable<string> CreateSalesDocumentFromOrder(IZamowienieOdKlienta zamowienie, bool initializeShipping, RegulaPodatkowa regulaPodatkowa, DocType docType, out List<string> currentPackageProcessingMessages, DateTime? dataWprowadzenia = null, DateTime? dataSprzedazy = null, DateTime? płatnośćDo = null)
        {
            var zkConfiguration = zamowienie.Dane.KonfiguracjaRealizujacego;
            List<string> przetworzoneDokumenty = new List<string>();
            bool utworzFaktureParagonowa = false;
            bool fiskalizuj = false;
            Guid id = Guid.Empty;

            // Initialized before any return, so callers always get a non-null list, even on the
            // early return.
            currentPackageProcessingMessages = new List<string>();
            // Keeps the saved document's id after the form is disposed, so it can be fiscalized
            // and looked up again later.
            int idDs = 0;//przetwarzany ds

            var daneWDokumentach = lazyHandle.Value.PodajObiektTypu<IDokumentySprzedazy>();

            // The new document uses the order's realizing configuration and is disposed at the end
            // of this block, before fiscalization runs.
            using (var formatka = daneWDokumentach.Utworz(zkConfiguration))
            {
                formatka.Dane.Magazyn = zamowienie.Dane.Magazyn;
                formatka.Dane.MiejsceWprowadzenia = zamowienie.Dane.MiejsceWprowadzenia;

                // Counterparty filling runs through the WinForms UI thread invoker. It may replace
                // osobaOblu through the ref argument, and the result is written back to both the
                // new document and the order.
                WinFormsUserInterfaceThreadInvokeEx.Invoke(() =>
                {
                    var osobaOblu = zamowienie.Dane.PodmiotyOblu.Kontrahent;
                    formatka.Dane.WypelnijDlaKontrahenta(zamowienie.Dane.Kontrahent, ref osobaOblu);
                    formatka.Dane.PodmiotyOblu.Kontrahent = osobaOblu;
                    zamowienie.Dane.PodmiotyOblu.Kontrahent = osobaOblu;
                });

                // A new document with no lines, on an order that already lists realizing document
                // numbers, counts as already realized: a message is added and those numbers are
                // returned in place of a new document.
                if (formatka.Dane.Pozycje.Count == 0
                    && !string.IsNullOrEmpty(zamowienie.Dane.StanRealizacjiZamowienia?.NumeryDokumentowRealizujacych))
                {
                    var message = StringTable.CachedString5536()
                        + zamowienie.Dane.StanRealizacjiZamowienia?.NumeryDokumentowRealizujacych;
                    currentPackageProcessingMessages.Add(message);
                    return new[] { zamowienie.Dane.StanRealizacjiZamowienia?.NumeryDokumentowRealizujacych };
                }

                if (Settings.GetBool(StringTable.CopyNumberExtensionKey())
                    && zamowienie.Dane.NumerWewnetrzny?.RozszerzenieNumeru != null)
                {
                    formatka.Dane.NumerWewnetrzny.RozszerzenieNumeru = zamowienie.Dane.NumerWewnetrzny.RozszerzenieNumeru;
                }
                // The sale date set here is provisional, because the sale date rule below always
                // assigns it again.
                if (dataWprowadzenia != null)
                {
                    formatka.Dane.DataWprowadzenia = dataWprowadzenia.Value;
                    formatka.Dane.DataSprzedazy = dataWprowadzenia.Value;
                }
                // When the order has no notes, a text from StringTable is used.
                formatka.Dane.Uwagi = zamowienie.Dane.Uwagi ?? StringTable.TextItem21();

                // Flags are set only when the document supports JPK VAT markers and the setting
                // lists at least one tagged assortment; MapJpkVatFlags combines them into two enum
                // values stored as ints.
                if (formatka.Dane.DokumentObslugujeZnacznikiJpkVat())
                {
                    var taggedAssortments = Settings.GetObject<IdNamePair[]>(StringTable.TaggedAssortmentsKey());

                    if (taggedAssortments?.Any() ?? false)
                    {
                        GrupaAsortymentuJpkVat grupyAsortymentuJpk = default;
                        ProceduryJpkVat proceduryJpk = default;

                        MapJpkVatFlags(taggedAssortments, out grupyAsortymentuJpk, out proceduryJpk);

                        formatka.Dane.GrupyAsortymentuJpkVat = (int)grupyAsortymentuJpk;
                        formatka.Dane.ProceduryJpkVat = (int)proceduryJpk;
                    }
                }

                formatka.Dane.TransakcjaHandlowa = zamowienie.Dane.TransakcjaHandlowa;
                // Delivery method and shipment number are copied only when the order has them, so
                // otherwise the configuration's values stay in place.
                if (zamowienie.Dane.SposobDostawy != null)
                {
                    formatka.Dane.SposobDostawy = zamowienie.Dane.SposobDostawy;
                }
                if (zamowienie.Dane.NumerPrzesylki != null)
                {
                    formatka.Dane.NumerPrzesylki = zamowienie.Dane.NumerPrzesylki;
                }

                if (Settings.GetBool(StringTable.CachedString5496()))
                    formatka.Dane.StatusDokumentu = GetDefaultDocumentStatus(false);

                if (Settings.GetInt(StringTable.CachedString5537()) > 0)
                {
                    AssignCustomFlag(formatka.Dane);
                }

                // The order's category is applied only if it still exists and one of its
                // configurations matches the new document's configuration; otherwise the
                // document's category is left unchanged.
                if (zamowienie.Dane.KategoriaDokumentuId != null)
                {
                    var kategoriedokumentow = lazyHandle.Value.PodajObiektTypu<IKategorieDokumentow>();

                    var kategoria = kategoriedokumentow.Dane.Wszystkie()
                        .FirstOrDefault(x => x.Id == zamowienie.Dane.KategoriaDokumentuId);

                    if (kategoria != null)
                    {
                        if (kategoria.Konfiguracje.Where(x => x.Id == formatka.Dane.Konfiguracja.Id)
                                .Any())
                            formatka.Dane.KategoriaDokumentu = kategoria;
                    }
                }

                // Sale date rule, defaulting to Dzisiejsza when the setting is missing: Z_ZK takes
                // the order's entry date; DataPlatnosci takes płatnośćDo when given; every other
                // case, including DataPlatnosci with no due date, takes today's date. An explicit
                // dataSprzedazy overrides all of these.
                ConfigEnums.DataZakonczeniaDostawy dataSprzedazyConfig =
                    Settings.GetEnum(
                        StringTable.CachedString5539(),
                        ConfigEnums.DataZakonczeniaDostawy.Dzisiejsza,
                        false
                    );

                if (dataSprzedazyConfig == ConfigEnums.DataZakonczeniaDostawy.Z_ZK)
                    formatka.Dane.DataSprzedazy = zamowienie.Dane.DataWprowadzenia;

                else if (dataSprzedazyConfig == ConfigEnums.DataZakonczeniaDostawy.DataPlatnosci && płatnośćDo != null)
                {
                    formatka.Dane.DataSprzedazy = płatnośćDo.Value;
                }
                else
                {
                    formatka.Dane.DataSprzedazy = DateTime.Now.Date;
                }

                if (dataSprzedazy != null)
                {
                    formatka.Dane.DataSprzedazy = dataSprzedazy.Value;
                }

                // For orders whose currency symbol differs from the StringTable symbol, only the
                // payments with the largest document amount are kept. For example, payments of 100
                // and 20 leave just the 100 one; equal maxima are all kept.
                if (zamowienie.Dane.Waluta?.Symbol is string zkCurrencySymbol
                    && zkCurrencySymbol != StringTable.CachedString5540())
                {
                    var ps = new List<PlatnoscDokumentu>();
                    var v = formatka.Dane.PlatnosciDokumentow.Max(pd => pd.KwotaDokumentu);
                    foreach (var pm in formatka.Dane.PlatnosciDokumentow)
                    {
                        if (pm.KwotaDokumentu != v)
                            ps.Add(pm);
                    }
                    ps.ForEach(p => formatka.Platnosci.Usun(p));
                    // Each remaining payment whose converted currency differs from the StringTable
                    // symbol takes its rate table row from the first order payment whose converted
                    // currency matches that symbol, if both have rates. It is then set to cover
                    // 100 percent.
                    foreach (var płatność in formatka.Dane.PlatnosciDokumentow)
                    {
                        if (płatność.KursWalutyDokumentu?.TabelaKursowWalutPozycja?.WalutaPrzeliczana?.Symbol is string tCurrencySymbol
                            && tCurrencySymbol != StringTable.CachedString5540())
                        {
                            //znajdz odpowiednią płatność dokumentu nexo i zastosuj jej dane kursu
                            PlatnoscDokumentu rightPayment = zamowienie.Dane.PlatnosciDokumentow
                                .Where(pd => pd.KursWalutyDokumentu?.TabelaKursowWalutPozycja?.WalutaPrzeliczana?.Symbol == StringTable.CachedString5540()).FirstOrDefault();

                            if (rightPayment?.KursWalutyDokumentu != null && płatność?.KursWalutyDokumentu != null)
                            {
                                płatność.KursWalutyDokumentu.TabelaKursowWalutPozycja = rightPayment.KursWalutyDokumentu.TabelaKursowWalutPozycja;
                            }

                            formatka.Platnosci.Ustaw100Procent(płatność);
                        }
                    }
                }
                SetCustomerIdentifier(zamowienie.Dane.Podmiot.NIP, docType, formatka);

                // The address is set before saving. A KSeF failure after the save leaves the
                // document saved and only adds a message.
                SetAddress(formatka, regulaPodatkowa);
                SaveSalesDocument(formatka, initializeShipping);

                try
                {
                    SendSalesDocumentToKSeF(formatka, KSeFEngineMode, regulaPodatkowa);
                }
                catch (Exception e)
                {
                    EventLog.Write(e, StringTable.CachedString5498());
                    currentPackageProcessingMessages.Add(StringTable.CachedString5499() + e.Message);
                }

                if (Settings.GetBool(StringTable.PrintDocumentsKey()))
                {
                    PrintDocument(formatka.Dane);
                }

                // The signature is read after saving, so it holds the numbered document.
                przetworzoneDokumenty.Add(formatka.Dane.NumerWewnetrzny.PelnaSygnatura);
                // Only the two fiscal configuration symbols lead to fiscalization. The saved
                // document's id and the configuration id are kept for use after the form is
                // disposed. A follow-up invoice is requested only for invoice orders.
                if (zamowienie.Dane.KonfiguracjaRealizujacego?.Symbol == StringTable.FiscalConfigurationSymbol() || zamowienie.Dane.KonfiguracjaRealizujacego?.Symbol == StringTable.FiscalConfigurationSymbolExt())
                {
                    if (docType == DocType.Invoice)
                        utworzFaktureParagonowa = true;
                    idDs = formatka.Dane.Id;

                    id = zamowienie.Dane.KonfiguracjaRealizujacego.Id;
                    fiskalizuj = true;
                }
            }
            // A fiscalization failure is logged and reported, and the method still goes on to
            // create the follow-up invoice.
            if (fiskalizuj)
                try
                {
                    FiscalizeWhenRequired(idDs, id);
                }
                catch (Exception e)
                {
                    EventLog.Write(e, StringTable.CachedString5512());
                    currentPackageProcessingMessages.Add(StringTable.CachedString5541() + e.Message);
                }

            if (utworzFaktureParagonowa)
            {
                var dsCurrentDocuments = daneWDokumentach;
                // The saved document is opened again by the id kept earlier, because its original
                // form has already been disposed.
                using (var dok = dsCurrentDocuments.Znajdz(dsCurrentDocuments.Dane.Wszystkie().First(x => x.Id == idDs)))
                {
                    EventLog.Write(StringTable.CachedString5504() + dok?.Dane?.NumerWewnetrzny?.PelnaSygnatura, EventLog.EventType.Information);
                    // The follow-up invoice uses the default retail invoice configuration.
                    var detaliczna = lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaDetaliczna;

                    using (var fakturaParagonowa = daneWDokumentach.Utworz(detaliczna))
                    {
                        try
                        {
                            // Filled from this one document, carrying over no prepayments and no
                            // immediate payments, with standard handling of notes, attachments and
                            // line grouping.
                            fakturaParagonowa.WypelnijNaPodstawieDS(new DokumentDS[] { dok.Dane }, dok.Dane, new ParametryGrupowaniaDS() { PrzeniesPrzedplaty = PrzenoszeniePrzedplat.NIGDY, PrzeniesNatychmiastowe = PrzenoszeniePlatnosciNatychmiastowych.NIGDY, MetodaPrzenoszeniaUwag = MetodaPrzenoszeniaUwag.Standardowa, MetodaPrzenoszeniaZalacznikow = MetodaPrzenoszeniaZalacznikow.Standardowa, MetodaGrupowaniaPozycji = MetodaGrupowaniaPozycji.Standardowa });

                            // Saved with the same shipping flag as the first document. A failure
                            // here is logged and reported, and the first document's signature
                            // stays in the result.
                            SaveSalesDocument(fakturaParagonowa, initializeShipping);

                            przetworzoneDokumenty.Add(fakturaParagonowa.Dane.NumerWewnetrzny.PelnaSygnatura);
                            if (Settings.GetBool(StringTable.PrintDocumentsKey()))
                            {
                                PrintDocument(fakturaParagonowa.Dane);
                            }

                        }
                        catch (Exception e)
                        {
                            EventLog.Write(e, StringTable.CachedString5505());
                            currentPackageProcessingMessages.Add(StringTable.CachedString5542() + e.Message);
                        }
                    }
                }
            }
            // Holds the first document's signature, followed by the follow-up invoice's signature
            // if that invoice was saved.
            return przetworzoneDokumenty;

        }

    }
}
