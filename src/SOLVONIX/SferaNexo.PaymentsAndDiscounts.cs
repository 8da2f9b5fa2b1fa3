/*
 * Builds the payment entry for a sales order or sales invoice and spreads a gross document-level
 * discount over its lines. BuildDocumentPayment takes a payment mode and a payment form id parsed
 * from the broker order. It then replaces the document's payments with one immediate or deferred
 * payment for the amount due, with due days from a setting, the customer or the form's schedule.
 * The two discount methods recalculate the documents first. They then take a discount-splitting
 * function from a factory reached through lazyHandle, compute the gross discount and apply it to
 * the first non-null document.
 */
using System;
using System.Linq;
using Broker.BrokerTypes;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Kasa;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Rozszerzanie;
using InsERT.Moria.Sfera;
using InsERT.Mox.BusinessObjects;
using InsERT.Mox.ObiektyBiznesowe;
using SubSync2.BLL.Helpers;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        #region Private partial methods
        private PlatnoscDokumentu BuildDocumentPayment(Order brokerOrder, IZamowienieOdKlienta? invoicingOrder, IDokumentSprzedazy? invoice)
        {
            // The order's payment collection takes precedence over the invoice's. If neither is
            // passed, the exception below is thrown.
            Dokument invoicingDocument = GetDocumentData(invoicingOrder, invoice, null);
            IPlatnosciNaDokumencie? platnosciNaDokumencie = invoicingOrder?.Platnosci ?? invoice?.Platnosci;
            PlatnoscDokumentu? paymentDocument = null;

            // This check sits outside the try block, so this error never reaches the
            // default-payment fallback in the catch.
            if (platnosciNaDokumencie is null)
            {
                throw new Exception("Niepoprawny obiekt, nie zawiera informacji o płatnościach.");
            }

            try
            {
                ParsujFormePlatnosci(brokerOrder, out int trybFormyPlatnosci, out int formaPlatnosciId, out int? dniTerminuPlatnosci);

                // A mode of -3 or lower keeps the document's existing payments untouched and
                // returns the first one, which is null if there are none.
                if (trybFormyPlatnosci <= -3)
                {
                    paymentDocument = invoicingDocument.PlatnosciDokumentow?.FirstOrDefault();
                    return paymentDocument;
                }

                var kwotaDokumentu = invoicingDocument.KwotaDoZaplaty;
                var formyPlatnosci = lazyHandle.Value.PodajObiektTypu<IFormyPlatnosci>();
                FormaPlatnosci? formaPlatnosci = null;

                // The payment form is matched by id alone. An unknown id throws here, and the
                // catch decides whether a default payment is added instead.
                formaPlatnosci = formyPlatnosci.Dane.Wszystkie().Where(platnosc => platnosc.Id == formaPlatnosciId).FirstOrDefault();

                if (formaPlatnosci is null)
                {
                    throw new Exception("Błąd nie znaleziono podanej formy płatności " + formaPlatnosciId.ToString());
                }

                // Existing payments are cleared first so that the one added below is the
                // document's only payment.
                invoicingDocument.PlatnosciDokumentow.Clear();
                if (formaPlatnosci.TypPlatnosci.Odroczony == false)
                {
                    paymentDocument = platnosciNaDokumencie.DodajPlatnoscNatychmiastowa(formaPlatnosci, kwotaDokumentu);
                }
                else
                {
                    paymentDocument = platnosciNaDokumencie.DodajPlatnoscOdroczona(formaPlatnosci, kwotaDokumentu).First();

                    // A non-negative setting always wins, so 14 gives 14 days. A negative value
                    // falls back in turn to the recipient's sales term, the payer's term, and the
                    // day count of the schedule step with the highest percentage.
                    if (Settings.GetInt("NEXO_termin_platnosci") >= 0)
                    {
                        paymentDocument.TerminDni = Settings.GetInt("NEXO_termin_platnosci");
                    }
                    else
                    {
                        int? terminPlatnosciString = invoicingDocument.Odbiorca?.TerminPlatnosciSprzedaz
                            ?? invoicingDocument.Platnik?.PodmiotDlaKtoregoHistoria?.TerminPlatnosciSprzedaz
                            ?? formaPlatnosci.HarmonogramSplat.OrderByDescending(p => p.Procent).FirstOrDefault().LiczbaDni;

                        if (terminPlatnosciString != null)
                        {
                            paymentDocument.TerminDni = terminPlatnosciString;
                        }
                    }
                }

                paymentDocument.KwotaDokumentu = kwotaDokumentu;

                // For a currency order the payment is sized as 100 percent of the document rather
                // than as an absolute amount. A normalized exchange rate of zero throws first, and
                // that error is handled by the catch.
                if (brokerOrder.IsCurrency())
                {
                    decimal kurs = paymentDocument.KursWalutyDokumentu.ZnormalizujKurs();

                    if (kurs == 0.0m)
                    {
                        throw new Exception($"Nieznany kurs {paymentDocument.Waluta().Symbol} na dzień {invoicingDocument.DataWystawienia()}");
                    }

                    paymentDocument.Procent = 100m;
                }
                else
                {
                    paymentDocument.KwotaPlatnosci = kwotaDokumentu;
                }

                return paymentDocument;
            }
            catch (Exception ex)
            {
                // Without this setting the error is rethrown wrapped with detailed text. With it,
                // a default immediate payment for the document amount is attempted instead. Any
                // failure in that attempt is swallowed, so the method can return null or a partly
                // configured payment.
                if (!Settings.GetBool("NEXO_zapisuj_platnosci_nawet_po_bledzie"))
                {
                    throw new Exception(ExceptionHelpers.GetExceptionDetails(ex), ex);
                }
                else
                {
                    try
                    {
                        paymentDocument = platnosciNaDokumencie.DodajDomyslnaPlatnoscNatychmiastowaNaKwoteDokumentu();
                    }
                    catch
                    {
                    }
                }
            }

            return paymentDocument;
        }

        private void DistributeDiscount(decimal invoiceDiscountValueGross, IZamowienieOdKlienta? invoicingOrder, IDokumentSprzedazy? invoice, IWydanieZewnetrzne? deliveryOrder)
        {
            // Recalculating first makes the discount base match the current lines.
            invoicingOrder?.Przelicz();
            invoice?.Przelicz();
            deliveryOrder?.Przelicz();
            try
            {
                var discountDispather = lazyHandle.Value.PodajObiektTypu<IFabrykaFunkcjiRozdzielajacychRabatNaPozycje>();
                var function = discountDispather.Znajdz(new Guid("22977B3D-956D-454E-B37C-A187F67CC86E"));

                var discountedValue = function.WyliczRabatBrutto(GetDocumentData(invoicingOrder, invoice, deliveryOrder), invoiceDiscountValueGross);
                // The order takes precedence over the invoice, and the invoice over the delivery
                // document. This is the same order in which they are passed to GetDocumentData
                // above.
                function.RozdzielRabatNaPozycje((IBusinessObject?)invoicingOrder ?? (IBusinessObject?)invoice ?? (IBusinessObject?)deliveryOrder, discountedValue);
            }
            catch (Exception ex)
            {
                throw new Exception("Nie udało się rozdzielić rabatu na pozycje: " + ex.Message, ex);
            }
            // With this setting, each line's pre-discount gross price is set to its discounted
            // price and its discount value to zero. Lines then keep their final prices but show no
            // discount.
            if (Settings.GetBool("NEXO_wyzeruj_rabat_na_pozycjach"))
            {
                foreach (var p in GetDocumentData(invoicingOrder, invoice, deliveryOrder).Pozycje)
                {
                    p.Cena.BruttoPrzedRabatem = p.Cena.BruttoPoRabacie;
                    p.Cena.RodzajRabatu = RodzajRabatu.WartoscRabatu;
                    p.Cena.RabatWartosc = 0m;
                }
            }
        }

        /// <summary>
        /// Works like DistributeDiscount but without a delivery document and without the optional
        /// step that zeroes line discounts afterwards.
        /// </summary>
        private void DistributeDiscountWithoutRelease(decimal invoiceDiscountValueGross, IZamowienieOdKlienta? invoicingOrder, IDokumentSprzedazy? invoice)
        {
            invoicingOrder?.Przelicz();
            invoice?.Przelicz();

            try
            {
                var discountDispather = lazyHandle.Value.PodajObiektTypu<IFabrykaFunkcjiRozdzielajacychRabatNaPozycje>();
                var function = discountDispather.Znajdz(new Guid("22977B3D-956D-454E-B37C-A187F67CC86E"));

                var discountedValue = function.WyliczRabatBrutto(GetDocumentData(invoicingOrder, invoice, null), invoiceDiscountValueGross);
                function.RozdzielRabatNaPozycje((IBusinessObject?)invoicingOrder ?? (IBusinessObject?)invoice, discountedValue);
            }
            catch (Exception ex)
            {
                throw new Exception("Nie udało się rozdzielić rabatu na pozycje: " + ex.Message, ex);
            }
        }
        #endregion Private partial methods
    }
}
